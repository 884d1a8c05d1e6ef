/// <summary>
/// The prize shown next on the HUD prize bar of one table.
/// </summary>
public class mNextPrize
{
	public int prizeId;

	public int prizeColor;
}

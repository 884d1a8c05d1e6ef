/// <summary>
/// What one prize sells for in the prize cabinet.
/// </summary>
public class mPrizeValues
{
	public int Coins;

	public int Bucks;
}

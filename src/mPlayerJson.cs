/// <summary>
/// A player save as the server sends it back.
/// </summary>
public class mPlayerJson
{
	public mPlayer player;

	public mPlayerExt playerExt;
}

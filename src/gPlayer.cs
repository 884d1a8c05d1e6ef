/// <summary>
/// Four static fields holding player data models, shared by every caller through this class.
/// </summary>
public static class gPlayer
{
	public static mPlayer data;

	public static mPlayerExt dataExt;

    public static mPlayerExt2 dataExt2;

    public static mStoredPrizes storedPrizes;
}

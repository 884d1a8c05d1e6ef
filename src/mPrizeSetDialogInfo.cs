/// <summary>
/// Five integer values passed together to a prize-set dialog.
/// </summary>
public struct mPrizeSetDialogInfo
{
	public int prizeId;

	public int setCount;

	public int xp;

	public int coins;

	public int dollars;
}

/// <summary>
/// One cell of a quest card. type: 1 gold bars, 2 dollars, 3 prize, 4 chip, 5 karma, 6 special,
/// 7 coin score, 8 diamonds, 9 slot wins, 10 wheel spins, 11 potions used. quantity is the amount
/// or the upgrade level needed; key is the key that buys the cell.
/// </summary>
public struct mQuestCell
{
	public int type;

	public int prizeId;

	public int prizeColor;

	public int quantity;

	public int key;
}

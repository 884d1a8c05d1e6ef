/// <summary>
/// Holds an id, a cell count, a reward kind with its quantity, and an array of cells.
/// </summary>
public struct mQuestCard
{
	public int id;

	public int questCells;

	public QuestRewardTypes rewardType;

	public int rewardQuantity;

	public mQuestCell[] cellsList;
}

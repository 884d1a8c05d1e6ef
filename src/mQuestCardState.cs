/// <summary>
/// A card id with lock and reveal flags and a boolean array for cell states.
/// </summary>
public struct mQuestCardState
{
	public int Id;

	public bool cardLockState;

	public bool cardRevealState;

	public bool[] cellsStateList;
}

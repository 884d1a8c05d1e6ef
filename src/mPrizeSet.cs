/// <summary>
/// Counts of one prize on a table, one per colour (0 yellow, 1 blue, 2 red).
/// </summary>
public struct mPrizeSet
{
	public int yellowCount;

	public int blueCount;

	public int redCount;
}

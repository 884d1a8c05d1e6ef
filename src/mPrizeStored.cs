/// <summary>
/// Pairs a total count with a consumed count as two plain integers.
/// </summary>
public struct mPrizeStored
{
	public int totalCount;

	public int consumedCount;
}

/// <summary>
/// Research of an upgrade to this level: its duration in seconds, the speed-up price and the
/// instant price in dollars.
/// </summary>
public struct mResearchSpeedup
{
	public float researchTime;

	public int dollars;

	public int instantCost;
}

/// <summary>
/// Five per-level numbers, one of them a float, copied by value as a struct.
/// </summary>
public struct mLevel
{
	public int exp;

	public float specialSpawnProbability;

	public int coinRegenOffline;

	public int coinRegenLimit;

    public int PrizeDropRate;
}

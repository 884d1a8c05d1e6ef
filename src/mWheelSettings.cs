/// <summary>
/// Spin wheel tuning.
/// </summary>
public struct mWheelSettings
{
	public float spinTokenSpawnProb;
}

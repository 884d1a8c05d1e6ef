/// <summary>
/// The coin shields on the table sides: up for a number of seconds that grows with the upgrade
/// level, counted down once a second.
/// </summary>
public static class cTableShields
{
	private const int secondsAtLevelOne = 15;
	private const int secondsPerLevel = 5;

	public static int remaining;

	public static void Initialize()
	{
		remaining = 0;
	}

	public static void LaunchShields()
	{
		remaining = secondsAtLevelOne + secondsPerLevel * (cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaShield) - 1);
	}

	public static void Tick()
	{
		if (remaining > 0)
		{
			--remaining;
		}
	}
}

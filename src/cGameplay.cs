/// <summary>
/// Gameplay modes.
/// </summary>
public static class cGameplay
{
	/// <summary>
	/// How the tap-drop limiter works. PartTime: every drop spends a charge and the charges
	/// refill one at a time.
	/// </summary>
	public enum eLimitersMode
	{
		PartTime
	}
}

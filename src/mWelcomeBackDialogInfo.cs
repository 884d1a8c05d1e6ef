/// <summary>
/// Values shown by the welcome back and stats dialogs.
/// </summary>
public struct mWelcomeBackDialogInfo
{
	public int level;

	public int currentCoins;

	public int xpToNextLevel;

	public int regenLimit;

	public int playRegenTime;

	public int offlineRegenTime;

	public int earnedCoins;

	public int spinTokensToAward;
}

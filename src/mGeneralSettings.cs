/// <summary>
/// Seven plain integer settings, copied by value because this is a struct.
/// </summary>
public struct mGeneralSettings
{
	public int defaultCoins;

	public int defaultDollars;

	public int maxKarma;

	public int midKarma;

	public int minKarma;

	public int coinsToXP;

	public int specialToXP;
}

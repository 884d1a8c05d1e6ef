/// <summary>
/// Five reward kinds numbered zero to four, with Coins first and Potions last.
/// </summary>
public enum RewardType
{
	Coins,
	Bucks,
	SpinTokens,
	GoldBars,
    Potions
}

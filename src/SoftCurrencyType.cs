/// <summary>
/// Four currency kinds numbered zero to three; Bucks is 0 here but 1 in RewardType.
/// </summary>
public enum SoftCurrencyType
{
	Bucks,
	GoldBars,
	InstantKarma,
	SpinTokens
}

/// <summary>
/// Two ad kinds: the incentivized video is zero and the other is one.
/// </summary>
public enum eAdType
{
	eIncentivizedVideo,
	eNonIncentivizedVideo
}

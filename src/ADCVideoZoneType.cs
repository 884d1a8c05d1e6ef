/// <summary>
/// Three video zone kinds; None is first, so it is the zero default.
/// </summary>
public enum ADCVideoZoneType
{
	None,
	Interstitial,
	V4VC
}

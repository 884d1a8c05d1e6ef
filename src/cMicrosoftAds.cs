using UnityEngine;

/// <summary>
/// Microsoft Ads holder that cAdsManager finds among its children; no video of it is ever asked
/// for.
/// </summary>
public class cMicrosoftAds : MonoBehaviour
{
}

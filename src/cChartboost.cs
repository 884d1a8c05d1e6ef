using UnityEngine;
using Ads;

/// <summary>
/// Chartboost videos for cAdsManager: a rewarded and an interstitial video. Only a rewarded
/// video watched to the end grants the reward.
/// </summary>
public class cChartboost : MonoBehaviour
{
	const string kNetwork = "Chartboost";

	string Zone(eAdType adType)
	{
		return adType == eAdType.eIncentivizedVideo ? "rewarded" : "interstitial";
	}

	public void CacheVideoAds()
	{
		AdNetwork.Configure(kNetwork, cAdsManager.kChartboostAppID);
		AdNetwork.Cache(kNetwork, Zone(eAdType.eIncentivizedVideo));
		AdNetwork.Cache(kNetwork, Zone(eAdType.eNonIncentivizedVideo));
	}

	public bool isVideoAdsAvailable(eAdType adType)
	{
		return AdNetwork.IsVideoReady(kNetwork, Zone(adType));
	}

	public void ShowVideoAds(eAdType adType)
	{
		AdNetwork.ShowVideo(kNetwork, Zone(adType), delegate (bool completed) {
			if (completed && adType == eAdType.eIncentivizedVideo)
			{
				cAdsManager.Instance.GiveRewardOnVideoSuccess();
			}
		});
	}
}

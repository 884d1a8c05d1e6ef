using UnityEngine;
using Ads;

/// <summary>
/// AdColony videos for cAdsManager, in its rewarded and non-rewarded zones. Only a rewarded video
/// watched to the end grants the reward.
/// </summary>
public class cAdColony : MonoBehaviour
{
	const string kNetwork = "AdColony";

	string Zone(eAdType adType)
	{
		return adType == eAdType.eIncentivizedVideo ? cAdsManager.kIncentivizedAdKey : cAdsManager.kNonIncentivizedAdKey;
	}

	public void ConfigureAdsColony()
	{
		AdNetwork.Configure(kNetwork, cAdsManager.kAdColonyAppID);
	}

	public bool isVideoAdAvailable(eAdType adType)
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

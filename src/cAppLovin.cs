using UnityEngine;
using Ads;

/// <summary>
/// AppLovin rewarded video for cAdsManager; a video watched to the end grants the reward.
/// </summary>
public class cAppLovin : MonoBehaviour
{
	const string kNetwork = "AppLovin";
	const string kZone = "rewarded";

	public void ConfigureAppLovin()
	{
		AdNetwork.Configure(kNetwork, cAdsManager.kAppLovinSDKKey);
	}

	public void CacheRewardedVideo()
	{
		AdNetwork.Cache(kNetwork, kZone);
	}

	public bool isVideoAdAvailable()
	{
		return AdNetwork.IsVideoReady(kNetwork, kZone);
	}

	public void ShowVideoAds()
	{
		AdNetwork.ShowVideo(kNetwork, kZone, delegate (bool completed) {
			if (completed)
			{
				cAdsManager.Instance.GiveRewardOnVideoSuccess();
			}
		});
	}
}

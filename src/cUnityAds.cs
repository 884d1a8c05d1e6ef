using UnityEngine;
using Ads;

/// <summary>
/// Unity Ads rewarded video for cAdsManager; a video watched to the end grants the reward.
/// </summary>
public class cUnityAds : MonoBehaviour
{
	const string kNetwork = "UnityAds";
	const string kZone = "rewardedVideo";

	public void ConfigureUnityAds()
	{
		AdNetwork.Configure(kNetwork, cAdsManager.kUnityAds);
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

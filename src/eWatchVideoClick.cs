/*
 * Shows a rewarded ad for the inspector-set placement and reward; potion rewards with the default
 * or GetMore placement must first pass a 48-hour wait.
 */
using UnityEngine;

public class eWatchVideoClick : MonoBehaviour {

	public RewardType rewardType;
	public AdPlacement placement;

	void OnClick(){
		if (placement == default(AdPlacement) && rewardType == RewardType.Potions)
		{
			DisplayAdForPotion();
		}
		else
		if (placement == AdPlacement.GetMore && rewardType == RewardType.Potions)
		{
			DisplayAdForPotion();
		}
		else 
			cAdsManager.Instance.ShowAds(placement, rewardType);
	}

	void DisplayAdForPotion()
	{
		double time = cUtils.ConvertFromTimeToUnix(System.DateTime.Now);
		double potionTimestamp = cMasterPrefs.Instance.VideoForPotionTimeStamp;

		// 172800 seconds; a timestamp 10 hours old gives 36000, so no video is offered.
		if (time - potionTimestamp < (48 * 3600)) //48h * (3600 sec/1h)
		{
			cFreeShop.NoVideoAvailable();
		}
		else
		{
			cAdsManager.Instance.ShowAds(placement, rewardType);
		}
	}
}

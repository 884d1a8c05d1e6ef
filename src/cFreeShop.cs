using UnityEngine;

public static class cFreeShop 
{
	private const int coinRewards = 10;
	private const int otherRewards = 1;
	public const int kVideoSeenCoinsReward = 15;
	public const int kVideoSeenBucksReward = 1;
	public const int kVideoSeenSpinTokenReward = 1;
	
	public enum RewardType { 
		bucks, 
		token, 
		coin 
	};
	
	private static bool flurryVideoAvailable;
	public static bool interstitialAdsRecieved;

	private static string flurryAdSpace = string.Empty;

	private static bool adColonyVideoAvailable;

	static RewardType rewardType;

	static cAdColony adColonyInstance;

	/// <summary>
	/// Recorded by ShowVideo to choose the reward its video is shown for.
	/// </summary>
	static bool spinReward=false; //true if call is from spin

	public static void OnOpen()
	{
		// Ads are preloaded on each open so a video is ready when asked for.
		cAdsManager.Instance.PreLoadAds();
		cAnalyticsInterface.BankFree();
		cShop.RefreshLabels();
		cShop.SetFreeShopDefaultBanner(!cShop.isBundleEnabled);
	}

	public static void ShowVideo(bool isSpinReward = false)
	{
		spinReward = isSpinReward;
		cAdsManager.Instance.ShowAds(AdPlacement.Store, spinReward ? global::RewardType.SpinTokens : global::RewardType.Coins);
	}

	/// <summary>
	/// Answers cAdsManager.OnVideoAdFinished: a video watched to the end grants what it was shown
	/// for, the fairy's bonus as its dialog tells it. A potion starts the 48 hour potion wait.
	/// </summary>
	public static void GiveRewardOnVideoSuccess(AdPlacement placement, global::RewardType reward)
	{
		bool fairy = placement == AdPlacement.Fairy;
		if (reward == global::RewardType.Coins) cData.AddCoins(fairy ? 20 : kVideoSeenCoinsReward);
		else if (reward == global::RewardType.Bucks) cData.AddDollars(fairy ? 2 : kVideoSeenBucksReward);
		else if (reward == global::RewardType.SpinTokens) cData.AddSpinTokens(kVideoSeenSpinTokenReward);
		else if (reward == global::RewardType.GoldBars) cData.AddGoldbars(fairy ? 15 : otherRewards);
		else if (reward == global::RewardType.Potions)
		{
			cData.AddPotions(otherRewards);
			cMasterPrefs.Instance.VideoForPotionTimeStamp = cUtils.ConvertFromTimeToUnix(System.DateTime.Now);
		}
		cShop.RefreshLabels();
		cSlot.RefreshLabels();
		cWheel.RefreshTokenDisplay();
		if (cUI.activeId == cUI.UI.mainMenu)
		{
			cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			cHud.UpdatePotionCount();
			cHudDialogs.UpdateKarmaDlgBuyBtn();
		}
	}
	
	public static void NoVideoAvailable()
	{
		cHudDialogs.ShowVideoNotAvailableDlg();
	}
	
	public static void NoInternetAccess()
	{
		cHudDialogs.ShowInternetRequiredDlg();
	}
	
	public static void RewardFailed()
	{
		cHudDialogs.ShowRewardNotAvailableDlg();
	}
}

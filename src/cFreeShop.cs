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
	/// Recorded by ShowVideo to choose the reward when the video ends.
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
	}

	public static void GiveRewardOnVideoSuccess()
	{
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

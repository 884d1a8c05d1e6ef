/*
 * Chooses which ad network shows a video by walking an ordered list of integer network codes and
 * using the first network that reports a ready ad. Start runs setup in a fixed order: keys from
 * saved prefs or fixed strings per platform, a default priority list, child network components,
 * SDK configuration, a settings download, then preloading. Downloaded settings can replace the
 * priority list and the network keys and save both to cMasterPrefs; a failed download falls back
 * to the saved list. Rewards go out through the static OnVideoAdFinished callback, using the
 * placement and reward type stored by the last ShowAds call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cAdsManager : MonoBehaviour
{
    /// <summary>
    /// Field names looked up inside each network's entry of the downloaded key dictionary.
    /// </summary>
    const string kAppID = "app_id";
    const string kAppSceret = "app_secret";

    /// <summary>
    /// Top-level keys of that key dictionary, one per network.
    /// </summary>
    const string kAdColony = "AdColony";
    const string kRewardedZone = "rewarded_zone";
    const string kNonRewardedZone = "non_rewarded_video_zone";

    const string kApplovin = "AppLovin";

    const string kSuperSonic = "SuperSonic";

    const string kChartBoost = "ChartBoost";

    const string kUnity = "UnityAds";

    const string kAdMob = "AdMob";

    /// <summary>
    /// Compared against timeElapsed, which ExecuteRequest increments once per frame, so this is a
    /// frame count: 20000 frames is about 333 seconds at 60 fps.
    /// </summary>
    const float TIME_OUT = 20000;

    /// <summary>
    /// Top-level keys of the settings response: the list of priority codes and the per-network key
    /// dictionary.
    /// </summary>
    public const string ADS_PRIORITIES      = "ad_provider_priorities";
    public const string ADS_PRIORITIES_KEYS = "ad_provider_keys";

    #region External KEYS

    /// <summary>
    /// Written by SetKeys at start and again by ParsekeyDictionary when a download carries keys.
    /// </summary>
    public static string kAppLovinSDKKey        = string.Empty;
    public static string kSuperSonicAppKey      = string.Empty;
    public static string kSuperSonicUserID      = string.Empty;
    public static string kUnityAds              = string.Empty;
    public static string kAdColonyAppID         = string.Empty;
    public static string kIncentivizedAdKey     = string.Empty;
    public static string kNonIncentivizedAdKey  = string.Empty;
    public static string kAdMobAdUnitID         = string.Empty;

    public static string kChartboostAppID       = string.Empty ;
    public static string kChartboostAppSceret   = string.Empty ;

    #endregion External KEYS

    /// <summary>
    /// Codes held in adNetworkPrority and in the downloaded priority list; ShowAds(int) and
    /// CheckAvailablity map each code to a network and ad type.
    /// </summary>
    const int ChartboostIncentivise     = 0;
    const int ChartboostNonIncentivise  = 1;

    const int AdColonyIncentivise       = 2;
    const int AdColonyNonIncentivise    = 3;

    /// <summary>
    /// No branch in ShowAds(int) or CheckAvailablity handles 4, so a list entry of 4 is passed
    /// over.
    /// </summary>
    const int SuperSonic                = 4;

    const int UnityAds                  = 5;

    const int AppLovin                  = 6;

   
    /// <summary>
    /// Ordered from first to last try; one ShowAds call stops at the first code whose network shows
    /// an ad. The list may hold duplicates, as the Google default does.
    /// </summary>
    public IList<int> adNetworkPrority = new List<int>();

    /// <summary>
    /// Remembered by ShowAds so GiveRewardOnVideoSuccess can report the request that started the
    /// current video.
    /// </summary>
    private AdPlacement _placement;
    private RewardType  _rewardType;

    /// <summary>
    /// Frame counter for the settings request, reset to zero by DownloadSettings before each
    /// request.
    /// </summary>
    private float timeElapsed = 0;
    public static System.Action<AdPlacement, RewardType> OnVideoAdFinished;

    public cChartboost        chartboost;
    public cAdColony          adColony;
    public cAppLovin          appLovin;
    public cUnityAds          unityAds;
    public cMicrosoftAds      microsoftAds;

    /// <summary>
    /// Filled by the Instance getter from the scene on first access.
    /// </summary>
    private static cAdsManager instance = null;

    private cAdsManager()
    {
    }

    /// <summary>
    /// Starts the request only when cUtils reports a network; otherwise nothing is downloaded, and
    /// the keys and priorities set at Start stay in force. The file name carries the platform name,
    /// so each platform reads its own settings.
    /// </summary>
    void DownloadSettings()
    {
        if (cUtils.IsNetWorkAvailable() == true)
        {
            string url = string.Format("https://settings.example/game/settings_{0}.txt", gSimulation.platform.ToString());
            var request = new WWW(url);
            timeElapsed = 0;
            StartCoroutine(ExecuteRequest(request));
        }
    }

    /// <summary>
    /// Polls once per frame until the request finishes; on timeout it disposes the request and
    /// exits, so neither the success path nor the prefs fallback runs.
    /// </summary>
    IEnumerator ExecuteRequest(WWW request)
    {
        bool isTimedOut = false;
        while (request.isDone == false)
        {
            if (timeElapsed < TIME_OUT)
            {
                timeElapsed++;
                yield return 0;
            }
            else
            {
                Debug.LogError("ERROR!! Ads settings call timed out");
                isTimedOut = true;
                request.Dispose();
                yield break;
            }
        }

        // A finished request that has an error goes to the else branch, which logs it and restores
        // the saved priority list.
        if (isTimedOut == false && request.error == null)
        {
            SettingsDownloadSuccess(request);
        }
        else
        {
            Debug.LogError(request.error);
            LoadFromPrefsIfSaved();
        }
        request.Dispose();
    }

    /// <summary>
    /// Priorities and keys are handled separately: a missing or empty priority list falls back to
    /// saved prefs, while missing keys leave the current key fields unchanged and skip SDK
    /// re-configuration.
    /// </summary>
    void SettingsDownloadSuccess(WWW request)
    {
        var dict = cUtils.GetResponseDict(request.text);

        // Checking if we have ads networks priorities present in response
        if (dict != null && dict.ContainsKey(ADS_PRIORITIES))
        {
            var adNetworkPritiies = dict[ADS_PRIORITIES] as IList<object>;

            if (adNetworkPritiies != null && adNetworkPritiies.Count > 0)
            {
                // Cleared only after a non-empty list is confirmed, so the Start-time defaults
                // survive a bad list. Example: a response list of 6, 0, 2 gives adNetworkPrority
                // 6, 0, 2, so AppLovin is tried first.
                adNetworkPrority.Clear();

                for (int i = 0; i < adNetworkPritiies.Count; i++)
                {
                    adNetworkPrority.Add(System.Convert.ToInt32(adNetworkPritiies[i]));                    
                }

                // Saved so LoadFromPrefsIfSaved can restore it when a later download fails or
                // lacks priorities.
                cMasterPrefs.Instance.AdNetworkProritiesSaved = adNetworkPrority;
            }
            else
            {
                LoadFromPrefsIfSaved();
                
            }
        }
        else
        {
            LoadFromPrefsIfSaved();
            
        }

        // Checking if we have external keys 

        if (dict != null && dict.ContainsKey(ADS_PRIORITIES_KEYS))
        {
            var keyDic = dict[ADS_PRIORITIES_KEYS] as Dictionary<string, object>;
            
            ParsekeyDictionary(keyDic);
        }
    }

    /// <summary>
    /// For each network entry present, a complete set of fields is written to cMasterPrefs and
    /// copied into the static keys; an incomplete entry instead reloads the static keys from the
    /// values already saved. Networks absent from the dictionary keep their current keys. Ends by
    /// running InitilizeSdks again so new keys are applied.
    /// </summary>
    void ParsekeyDictionary(Dictionary<string, object> keyDic)
    {
        Debug.Log(keyDic.ToString());

        Dictionary<string, object> currentAdsSettings;

        // For Ad Colony
        if (keyDic.ContainsKey(kAdColony))
        {
            currentAdsSettings = keyDic[kAdColony] as Dictionary<string, object> ;

            // All three fields must be present; if only some are, none is saved.
            if (currentAdsSettings.ContainsKey(kAppID) &&
                currentAdsSettings.ContainsKey(kRewardedZone) &&
                currentAdsSettings.ContainsKey(kNonRewardedZone))
            {
                cMasterPrefs.Instance.AdColonyGameID = currentAdsSettings[kAppID].ToString();
                cMasterPrefs.Instance.AdColonyRewardedZoneID = currentAdsSettings[kRewardedZone].ToString();
                cMasterPrefs.Instance.AdColonyNonRewardedZoneID = currentAdsSettings[kNonRewardedZone].ToString();

                kAdColonyAppID          = cMasterPrefs.Instance.AdColonyGameID;
                kIncentivizedAdKey      = cMasterPrefs.Instance.AdColonyRewardedZoneID;
                kNonIncentivizedAdKey   = cMasterPrefs.Instance.AdColonyNonRewardedZoneID;
            }
            else
            {
                kAdColonyAppID = cMasterPrefs.Instance.AdColonyGameID;
                kIncentivizedAdKey = cMasterPrefs.Instance.AdColonyRewardedZoneID;
                kNonIncentivizedAdKey = cMasterPrefs.Instance.AdColonyNonRewardedZoneID;
            }

            
        }

        // For AppLovin
        if (keyDic.ContainsKey(kApplovin))
        {
            currentAdsSettings = keyDic[kApplovin] as Dictionary<string, object> ;

            if (currentAdsSettings.ContainsKey(kAppID))
            {
                cMasterPrefs.Instance.AppLovinGameID = currentAdsSettings[kAppID].ToString();
                kAppLovinSDKKey = cMasterPrefs.Instance.AppLovinGameID;
            }
            else
            {
                kAppLovinSDKKey = cMasterPrefs.Instance.AppLovinGameID;
            }
        }

        // For Unity Ads
        if (keyDic.ContainsKey(kUnity))
        {
            currentAdsSettings = keyDic[kUnity] as Dictionary<string, object>;
            
            if (currentAdsSettings.ContainsKey(kAppID))
            {
                cMasterPrefs.Instance.UnityGameID = currentAdsSettings[kAppID].ToString();
                kUnityAds = cMasterPrefs.Instance.UnityGameID;
            }
            else
            {
                kUnityAds = cMasterPrefs.Instance.UnityGameID;
            }
        }

        // For AdMob 
        if (keyDic.ContainsKey(kAdMob))
        {
            currentAdsSettings = keyDic[kAdMob] as Dictionary<string, object>;

            if (currentAdsSettings.ContainsKey(kAppID))
            {
                cMasterPrefs.Instance.AdMobGameID = currentAdsSettings[kAppID].ToString();
                kAdMobAdUnitID = cMasterPrefs.Instance.AdMobGameID;
            }
            else
            {
                kAdMobAdUnitID = cMasterPrefs.Instance.AdMobGameID;
            }
        }

        // For Super Sonic 
        if (keyDic.ContainsKey(kSuperSonic))
        {
            currentAdsSettings = keyDic[kSuperSonic] as Dictionary<string, object>;

            if (currentAdsSettings.ContainsKey(kAppID))
            {
                cMasterPrefs.Instance.SuperSonicGameID = currentAdsSettings[kAppID].ToString();
                kSuperSonicAppKey = cMasterPrefs.Instance.SuperSonicGameID;
            }
            else
            {
                kSuperSonicAppKey = cMasterPrefs.Instance.SuperSonicGameID;
            }
        }

        // For Chartboost

        if (keyDic.ContainsKey(kChartBoost))
        {
            currentAdsSettings = keyDic[kChartBoost] as Dictionary<string, object>;

            // Chartboost likewise needs both the ID and the secret before either is saved.
            if (currentAdsSettings.ContainsKey(kAppID) && 
                currentAdsSettings.ContainsKey(kAppSceret))
            {
                cMasterPrefs.Instance.ChartBoostGameID   = currentAdsSettings[kAppID].ToString();
                cMasterPrefs.Instance.ChartBoostSceretID = currentAdsSettings[kAppSceret].ToString();

                kChartboostAppID        = cMasterPrefs.Instance.ChartBoostGameID;
                kChartboostAppSceret    = cMasterPrefs.Instance.ChartBoostSceretID;
            }
            else
            {
                kChartboostAppID = cMasterPrefs.Instance.ChartBoostGameID;
                kChartboostAppSceret = cMasterPrefs.Instance.ChartBoostSceretID;
            }
        }

        InitilizeSdks();
    }

    /// <summary>
    /// Configures only AdColony, AppLovin and Unity Ads; it runs at Start and again after
    /// downloaded keys are parsed, so these configure methods are called twice when keys arrive.
    /// </summary>
    void InitilizeSdks()
    {
        adColony.ConfigureAdsColony();
        appLovin.ConfigureAppLovin();
        unityAds.ConfigureUnityAds();
    }
    
    /// <summary>
    /// Keeps the current list when nothing is saved, which on a first run means the platform
    /// defaults from SetProrities.
    /// </summary>
    void LoadFromPrefsIfSaved()
    {
        if (cMasterPrefs.Instance.AdNetworkProritiesSaved != null)
        {
            adNetworkPrority = cMasterPrefs.Instance.AdNetworkProritiesSaved;
        }

    }

    /// <summary>
    /// Google release builds read keys saved by earlier downloads, and Google development builds
    /// use fixed strings. Amazon sets only AppLovin and AdColony keys, leaving the rest at their
    /// previous values, which are empty on a first run.
    /// </summary>
    void SetKeys()
    {
        if (gSimulation.platform == gSimulation.Platform.Google)
        {
            if (gSimulation.isDevelopmentBuild == false)
            {
                kAppLovinSDKKey             = cMasterPrefs.Instance.AppLovinGameID;
                kSuperSonicAppKey           = cMasterPrefs.Instance.SuperSonicGameID;
                kSuperSonicUserID           = SystemInfo.deviceUniqueIdentifier;
                kUnityAds                   = cMasterPrefs.Instance.UnityGameID;
                kAdColonyAppID              = cMasterPrefs.Instance.AdColonyGameID;
                kIncentivizedAdKey          = cMasterPrefs.Instance.AdColonyRewardedZoneID;
                kNonIncentivizedAdKey       = cMasterPrefs.Instance.AdColonyNonRewardedZoneID;
                kAdMobAdUnitID              = cMasterPrefs.Instance.AdMobGameID;

                kChartboostAppID            = cMasterPrefs.Instance.ChartBoostGameID;
                kChartboostAppSceret        = cMasterPrefs.Instance.ChartBoostSceretID;
            }
            else
            {
                kAppLovinSDKKey             = "YOUR_APPLOVIN_SDK_KEY";
                kSuperSonicAppKey           = "YOUR_SUPERSONIC_APP_KEY";
                kSuperSonicUserID           = SystemInfo.deviceUniqueIdentifier;
                kUnityAds                   = "YOUR_UNITY_ADS_GAME_ID";
                kAdColonyAppID              = "YOUR_ADCOLONY_APP_ID";
                kIncentivizedAdKey          = "YOUR_ADCOLONY_REWARDED_ZONE_ID";
                kNonIncentivizedAdKey       = "YOUR_ADCOLONY_NON_REWARDED_ZONE_ID";
                kAdMobAdUnitID              = "YOUR_ADMOB_AD_UNIT_ID";
            }
        }
        else if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            kAppLovinSDKKey            = "YOUR_APPLOVIN_SDK_KEY";
            kAdColonyAppID             = "YOUR_AMAZON_ADCOLONY_APP_ID";
            kIncentivizedAdKey         = "YOUR_AMAZON_ADCOLONY_REWARDED_ZONE_ID";
            kNonIncentivizedAdKey      = "YOUR_AMAZON_ADCOLONY_APP_ID";
        }
        else
        {
            Debug.LogError("Inavlid Platform. Please Verify Platform in gSimulation");
        }
    }
	
	// Use this for initialization
	void Start()
    {
        // Keeps this object across scene loads, so the singleton and its running settings
        // coroutine persist.
        DontDestroyOnLoad(gameObject);
        
        // Order matters: keys must be set before InitilizeSdks configures the networks, and
        // SetReference must fill the component fields before InitilizeSdks and PreLoadAds use
        // them.
        SetKeys();
        SetProrities();
        SetReference();
        InitilizeSdks();
        DownloadSettings();
        PreLoadAds();
    }

    /// <summary>
    /// Returns the cached instance, or searches the scene while it is null; if no cAdsManager
    /// exists it returns null and searches again on the next access.
    /// </summary>
    public static cAdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (cAdsManager)FindObjectOfType(typeof(cAdsManager));
            }

            return instance;
        }
    }

    /// <summary>
    /// Pays out a cross-promotion reward flagged in cMasterPrefs, then clears the flag so the
    /// reward is given once.
    /// </summary>
    public void GivePendingReward()
    {

        if (cMasterPrefs.Instance.GiveTapdaqReward)
        {
            Debug.Log(".................REWARD..............");
            Instance.GiveRewardOnCrossPromoSuccess();
            cAudio.PlaySound(cAudio.Sound.applause);
            cMasterPrefs.Instance.GiveTapdaqReward = false;
        }

    }

    /// <summary>
    /// Reports a HUD coins reward in every case, whatever the last ShowAds arguments were.
    /// </summary>
    void GiveRewardOnCrossPromoSuccess()
    {
        OnVideoAdFinished(AdPlacement.HUD, RewardType.Coins);
    }

    /// <summary>
    /// Reports the placement and reward type stored by the most recent ShowAds call; a second
    /// ShowAds before this runs replaces them.
    /// </summary>
    public void GiveRewardOnVideoSuccess()
    {
        OnVideoAdFinished(_placement, _rewardType);
    }

    void NoVideoAvailableToShow()
    {
        cFreeShop.NoVideoAvailable();
    }

    void NoInternetAccess()
    {
        cFreeShop.NoInternetAccess();
        
    }

    /// <summary>
    /// isVideoAdsAvailable also returns false when the device is offline, so caching is requested
    /// then too.
    /// </summary>
    public void PreLoadAds()
    {        
        // If Video ads is not available then only cache
        if (isVideoAdsAvailable() == false)
        {
            chartboost.CacheVideoAds();
            appLovin.CacheRewardedVideo();
        }
    }

    /// <summary>
    /// Unlike isVideoAdsAvailable, this also tells cFreeShop when the device is offline.
    /// </summary>
    bool CheckInternetAvailablity()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NoInternetAccess();
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// The platform methods append to adNetworkPrority without clearing it, so calling this again
    /// adds the codes a second time.
    /// </summary>
    void SetProrities()
    {
        if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            SetAmazonProrities();
        }
        else if (gSimulation.platform == gSimulation.Platform.Google)
        {
            SetIOSAndroidProrities();
        }
        else
        {
            Debug.Log("Invalid Platform : " + gSimulation.platform.ToString());
        }
    }

    /// <summary>
    /// Amazon order: Chartboost incentivised, AppLovin, AdColony incentivised and non-incentivised,
    /// then Chartboost non-incentivised; Unity Ads is not tried.
    /// </summary>
    public void SetAmazonProrities()
    {
        adNetworkPrority.Add(ChartboostIncentivise);
        adNetworkPrority.Add(AppLovin);
        adNetworkPrority.Add(AdColonyIncentivise);
        adNetworkPrority.Add(AdColonyNonIncentivise);
        adNetworkPrority.Add(ChartboostNonIncentivise);
    }

    /// <summary>
    /// Chartboost incentivised appears twice, so it is checked again after AdColony incentivised.
    /// </summary>
    public void SetIOSAndroidProrities()
    {
        adNetworkPrority.Add(ChartboostIncentivise);
        adNetworkPrority.Add(AppLovin);
        adNetworkPrority.Add(UnityAds);
        adNetworkPrority.Add(AdColonyIncentivise);
        adNetworkPrority.Add(ChartboostIncentivise);
        adNetworkPrority.Add(AdColonyNonIncentivise);
        adNetworkPrority.Add(ChartboostNonIncentivise);
    }

    /// <summary>
    /// Searches this object and its children; a component that is not found leaves its field null.
    /// </summary>
    void SetReference()
    {
        chartboost       = gameObject.GetComponentInChildren<cChartboost>();
        adColony         = gameObject.GetComponentInChildren<cAdColony>();
        appLovin         = gameObject.GetComponentInChildren<cAppLovin>();
        unityAds         = gameObject.GetComponentInChildren<cUnityAds>();
        microsoftAds     = gameObject.GetComponentInChildren<cMicrosoftAds>();
    }

    /// <summary>
    /// Stores the request before the internet check, so even an offline call replaces the placement
    /// and reward type used by GiveRewardOnVideoSuccess. Example: with priorities 0, 6, 5 and only
    /// Unity Ads ready, codes 0 and 6 return false and code 5 shows the Unity video. When no code
    /// succeeds, cFreeShop is told that no video is available.
    /// </summary>
    public void ShowAds(AdPlacement placement, RewardType rewardType)
    {
        _placement = placement;
        _rewardType = rewardType;

        if (CheckInternetAvailablity() == false)
        {
            return;
        }
        
        for (int i = 0; i < adNetworkPrority.Count; i++)
        {
            if (ShowAds(adNetworkPrority[i]))
            {
                Debug.Log(string.Format("Showing Video of {0}", adNetworkPrority[i]));
                return;
            }
        }

        Debug.Log("Showing ad not available");

        NoVideoAvailableToShow();
    }

    /// <summary>
    /// Returns true only after a show call has been made; codes without a branch, such as 4 or any
    /// unknown downloaded code, return false.
    /// </summary>
    private bool ShowAds(int adNetworkType)
    {
        if (adNetworkType == ChartboostIncentivise)
        {
            if (chartboost.isVideoAdsAvailable(eAdType.eIncentivizedVideo))
            {
                chartboost.ShowVideoAds(eAdType.eIncentivizedVideo);
                return true;
            }
        }
        else if (adNetworkType == ChartboostNonIncentivise)
        {
            if (chartboost.isVideoAdsAvailable(eAdType.eNonIncentivizedVideo))
            {
                chartboost.ShowVideoAds(eAdType.eNonIncentivizedVideo);
                return true;
            }
        }
        else if (adNetworkType == AdColonyIncentivise)
        {
            if (adColony.isVideoAdAvailable(eAdType.eIncentivizedVideo))
            {
                adColony.ShowVideoAds(eAdType.eIncentivizedVideo);
                return true;
            }
        }
        else if (adNetworkType == AdColonyNonIncentivise)
        {
            if (adColony.isVideoAdAvailable(eAdType.eNonIncentivizedVideo))
            {
                adColony.ShowVideoAds(eAdType.eNonIncentivizedVideo);
                return true;
            }
        }
        else if (adNetworkType == AppLovin)
        {
            if(appLovin.isVideoAdAvailable())
            {
                appLovin.ShowVideoAds();
                return true;
            }
        }
        else if (adNetworkType == UnityAds)
        {
            if (unityAds.isVideoAdAvailable())
            {
                unityAds.ShowVideoAds();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Walks the same list as ShowAds without showing anything and without notifying cFreeShop when
    /// offline.
    /// </summary>
    public bool isVideoAdsAvailable()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }

        for (int i = 0; i < adNetworkPrority.Count; i++)
        {
            if (CheckAvailablity(adNetworkPrority[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Mirrors the branches of ShowAds(int), so both agree on which codes can succeed.
    /// </summary>
    private bool CheckAvailablity(int adNetworkType)
    {
        if (adNetworkType == ChartboostIncentivise)
        {            
            if (chartboost.isVideoAdsAvailable(eAdType.eIncentivizedVideo))
            {                
                return true;
            }
        }
        else if (adNetworkType == ChartboostNonIncentivise)
        {
            if (chartboost.isVideoAdsAvailable(eAdType.eNonIncentivizedVideo))
            {
                return true;
            }
        }
        else if (adNetworkType == AdColonyIncentivise)
        {
            if (adColony.isVideoAdAvailable(eAdType.eIncentivizedVideo))
            {
                return true;
            }
        }
        else if (adNetworkType == AdColonyNonIncentivise)
        {
            if (adColony.isVideoAdAvailable(eAdType.eNonIncentivizedVideo))
            {
                return true;
            }
        }
        else if (adNetworkType == AppLovin)
        {
            if (appLovin.isVideoAdAvailable())
            {
                return true;
            }
        }
        else if (adNetworkType == UnityAds)
        {
            if (unityAds.isVideoAdAvailable())
            {
                return true;
            }
        }

        return false;
    }
}

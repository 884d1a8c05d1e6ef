using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Global simulation state: the build's platform and store links, the drop and spawn limits of the
/// table, its timers and counters, the menu flags, the Facebook user and the items on each table.
/// </summary>
public static class gSimulation
{
	public enum Platform
	{
		Google,
		Amazon,
		IOS,
		WP8,
		WindowsUniversal
	}

	// build
	public static Platform platform = Platform.Google;
	public static string releaseVersion = "4.1.5";
	public static bool isDevelopmentBuild = false;
	public static bool useRVSLocalServer = false;
	public static bool useRVSSandbox = false;
	public static string googleKey = "";

	// links
	public static string amazonURL = "amzn://apps/android?p=com.example.game";
	public static string googleStoreURL = "market://details?id=com.example.game";
	public static string adjustGoogleStoreURL = "https://store.example/apps/details?id=com.example.game";
	public static string appStoreURL = "itms-apps://itunes.apple.com/app/id0";
	public static string Wp8StoreURL = "ms-windows-store:navigate?appid=0";
	public static string fbLikePageUrl = "https://www.facebook.com/";
	public static string tutorialVideoUrl = "https://www.youtube.com/";
	public static string assetBundleURL_Live = "https://assets.example/live/";
	public static string assetBundleURL_Dev = "https://assets.example/dev/";

	// init and menu flags
	public static bool initComplete = false;
	public static bool isMenuOpened = false;
	public static bool isMenuRedirected = false;
	public static bool isRedirectedToQuest = false;
	public static bool isZombiedlgShownOnTap = false;
	public static bool isScoreSubmittedOnce = false;
	public static float leaderboardTick = 60f;

	// quests
	public static int currentTier = 1;
	public static int previousTier = 1;
	public static int currentQuestIsland = 0;

	// rewards waiting to be granted
	public static mlevelupReward[] levelupRewards = new mlevelupReward[2];
	public static int dailySpinTokenAwardCount = 0;
	public static int incentiveCoins = 0;
	public static mBundleItems[] bundleItemsInBuyQueue = null;

	// facebook user
	public static string fbUserName = null;
	public static Texture fbImage = null;

	// tap drop zone
	public static float dropMinX = -4.3f;
	public static float dropMaxX = -1.4f;
	public static float dropMinZ = -2.6f;
	public static float dropMaxZ = -1.0f;
	public static float dropY = 1.0f;
	public static float dropSpawnY = 2.0f;
	public static float dropThumbOffset = 0.3f;
	public static float dropThumbOffsetY = 0.5f;
	public static float dropZAllowedOffset = 0.6f;
	public static float dropVelcotityY = -4.0f;
	public static int coinsDroppedPerSession = 0;

	// limiter: charges for tap drops, refilled one at a time
	public static int limiterCount = 5;
	public static int limiterMax = 5;
	public static float limiterRefillTime = 0.25f;
	public static float limiterLastRefillStamp = 0f;
	public static cGameplay.eLimitersMode limiterMode = cGameplay.eLimitersMode.PartTime;
	public static float regenTimerLastUpdateStamp = 0f;

	// timed spawns
	public static float spawnIdleWindow = 30f;
	public static float spawnSecondStamp = 0f;
	public static int spinTokenCount = 0;
	public static int maxSpinToken = 3;
	public static int tableSpecialCoinCount = 0;
	public static int maxSpecialCoinSpawn = 5;

	// specials may morph only coins inside these bounds
	public static float edgeSpawnMinX = -4.3f;
	public static float edgeSpawnMaxX = -1.4f;
	public static float edgeSpawnMinZ = 0.5f;
	public static float edgeSpawnZ = 3.6f;

	// zombies thin a crowded table
	public static float zombieCheckInterval = 10f;
	public static int zombieTrigger = 200;
	public static int zombieLeaveCoins = 150;

	// side portal
	public static bool collectPortalCoins = false;

	// coin materials
	public static Material redCoinMaterial;
	public static Material regularCoinMaterial;

	// items on each table
	public static List<mTableInstance> tableItems_Ocean = new List<mTableInstance>();
	public static List<mTableInstance> tableItems_Jungle = new List<mTableInstance>();
}

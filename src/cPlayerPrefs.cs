/*
 * Loads and seeds the player state held in gPlayer's static fields. LoadOldPrefsFromDisk reads the
 * XML save kept in Unity PlayerPrefs, reports bad saves to the server, patches level-300 xp and
 * then loads the two extension objects. When no usable save exists it falls back to SetDefaultData
 * and marks IsDefaultUser. LoadPrefsFromServerResponse instead takes the data from a server reply.
 * The successful disk path and the server path both end by clearing the spawn pools, on disk and
 * in memory respectively.
 */
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public static class cPlayerPrefs
{
	public const string kSaveKey = "game_save";
	public const string kNotFound = "not_found";

	//preference settings constant keys
	public const string kXPUpdate1 = "kXPUpdate1";
	public const string kAppReviewed = "kAppReviewed";

	/// <summary>
	/// Set true only by PlayerNotFound, when defaults replaced a missing or unreadable save;
	/// nothing here sets it back to false.
	/// </summary>
	public static bool IsDefaultUser = false;

	public static bool LoadOldPrefsFromDisk()
	{
		string result_string;
		// kNotFound is the fallback value, so getting the sentinel back means the key was never
		// written.
		result_string = PlayerPrefs.GetString (cPlayerPrefs.kSaveKey, cPlayerPrefs.kNotFound);
		if (result_string == cPlayerPrefs.kNotFound)
		{
			PlayerNotFound ();
			return false;
		}

		// The whole mPlayer is stored as one XML string under kSaveKey; malformed XML or a null
		// result is treated as a corrupted save and replaced with defaults.
		XmlSerializer ser = new XmlSerializer (typeof(mPlayer));
		StringReader rea = new StringReader (result_string);	
		try {
			gPlayer.data = (mPlayer)(ser.Deserialize (rea));
		} catch (System.InvalidOperationException) {
			gPlayer.data = null;
		}
		if (gPlayer.data == null) //User has a corrupted save
		{
			cServerController.Instance.SendBadData (gConstants.ErrorCodes.BadPrefsDataNullLoad, result_string);
			PlayerNotFound ();
			return false;
		}
		//Check if user has a bad xp state. 
		if (gPlayer.data.xp < 2) {
			// A save with xp below 2 is reported with its raw text but is still loaded.
			cServerController.Instance.SendBadData (gConstants.ErrorCodes.BadPrefsInvalidExpLoad, result_string);//save a copy of this state
		}
		if (gPlayer.data.level == 300) {
			Patch300EconomyLevelUsersXp ();
		}

		// storedPrizes gets a new object rather than a load; dataExt must exist before its Load
		// and before the pool clear below.
		gPlayer.dataExt = new mPlayerExt ();
		gPlayer.storedPrizes = new mStoredPrizes ();

		gPlayer.dataExt.Load();
		gPlayer.dataExt2 = new mPlayerExt2 ();
		gPlayer.dataExt2.Load ();

		//clear our junk spawn pools
		gPlayer.dataExt.ClearJunkPoolPrefsOnDisk();

		return true;
	}
	private static void PlayerNotFound()
	{
		SetDefaultData();
		IsDefaultUser = true;
	}

	/// <summary>
	/// Replaces data and dataExt with the server objects but keeps the existing dataExt2 and
	/// refills it from user_data, so dataExt2 must already be non-null, for example after
	/// InitializeOldPrefsObjectsIfNull.
	/// </summary>
	public static void LoadPrefsFromServerResponse(mPlayerJson jsonPlayer,Dictionary<string, object> user_data)
	{
		gPlayer.data = jsonPlayer.player;
		gPlayer.dataExt = jsonPlayer.playerExt;

		gPlayer.dataExt2.LoadExt2FromServerResponse(user_data);

		ClearJunkPrefs();//all clear user's spawn pool
	}

	/// <summary>
	/// Empties the three pools in memory only; dataExt and each pool must be non-null.
	/// </summary>
	private static void ClearJunkPrefs()
	{
		gPlayer.dataExt.spawnPool.Clear();
		gPlayer.dataExt.vodooSpawnPool.Clear();
		gPlayer.dataExt.notNeededPool.Clear();
	}
	
	/// <summary>
	/// Keeps the xp of a level-300 player between the exp thresholds of levels 299 and 301.
	/// Example: with thresholds 900 and 1100, xp 1200 or 850 becomes 1090 while xp 950 stays;
	/// gEconomy.levels must hold indexes 299 to 301.
	/// </summary>
	private static void Patch300EconomyLevelUsersXp()
	{
		int maxLvlXp = gEconomy.levels[301].exp;
		int threeHundredLvlXp = gEconomy.levels[300].exp;
		int twoNinetyNineLvlXp = gEconomy.levels[299].exp;
		if (gPlayer.data.xp > maxLvlXp ||
			gPlayer.data.xp < twoNinetyNineLvlXp)
			gPlayer.data.xp = maxLvlXp - 10;
	}

	//NewUserPrefs
	//you would construct these here, and set the defaults
	private static void SetDefaultData()
	{
		gPlayer.data = new mPlayer();
		gPlayer.data.soundOn = true;
		gPlayer.data.notificationsOn = true;

		gPlayer.data.level = 1;
	    gPlayer.data.xp = 1;
		gPlayer.data.coins = gEconomy.generalSettings.defaultCoins;
		gPlayer.data.spinTokens = 1; //1 spin as default
		gPlayer.data.dollars = gEconomy.generalSettings.defaultDollars;

		gPlayer.data.levelBonusCoin = 1;
		gPlayer.data.levelXPCoin = 1;
		gPlayer.data.levelMagnetCoin = 1;
		gPlayer.data.levelKarmaCoin = 1;
		gPlayer.data.levelCoinBlitz = 1;
		gPlayer.data.levelCometCoin = 1;
		gPlayer.data.levelSidePortalCoin = 1;
		gPlayer.data.levelPrizeCoin = 1;
		gPlayer.data.levelPremiumCoin = 1;
		gPlayer.data.levelJokerCoin = 1;
		
		gPlayer.data.levelCoinRegenTime = 1;
		gPlayer.data.levelCoinRegenTotal = 1;

		gPlayer.data.levelPrizeLuck = 1;
		gPlayer.data.levelSpecialCoinLuck = 1;

		gPlayer.data.levelPowerupCoinCage = 1;
		gPlayer.data.levelPowerupCoinCannon = 1;
		gPlayer.data.levelPowerupMegaDozer = 1;
		gPlayer.data.levelPowerupCoinQuake = 1;

		gPlayer.data.prize1 = new mPrizeStored[3];
		gPlayer.data.prize2 = new mPrizeStored[3];
		gPlayer.data.prize3 = new mPrizeStored[3];
		gPlayer.data.prize4 = new mPrizeStored[3];
		gPlayer.data.prize5 = new mPrizeStored[3];
		gPlayer.data.prize6 = new mPrizeStored[3];
		gPlayer.data.prize7 = new mPrizeStored[3];
		gPlayer.data.prize8 = new mPrizeStored[3];
		gPlayer.data.prize9 = new mPrizeStored[3];
		gPlayer.data.prize10 = new mPrizeStored[3];

		//Karma
		gPlayer.data.karma = 0f;
		gPlayer.data.karmaType = cKarmas.InstantKarmaCannon;
			
		// Placeholder list; LoadDefaultTables at the end replaces it.
		gPlayer.data.tableItems = new List<mTableItem>();
		//data extension data
		gPlayer.dataExt = new mPlayerExt();
		gPlayer.dataExt.SetDefaultData();
		
		gPlayer.dataExt2 = new mPlayerExt2();
		gPlayer.dataExt2.SetDefaultData();

		// Runs after dataExt is created above, because it writes dataExt.tableItems_Jungle.
		LoadDefaultTables();
	}

	/// <summary>
	/// Fills only the missing objects with fresh constructor-built instances, without the values
	/// SetDefaultData applies.
	/// </summary>
	public static void InitializeOldPrefsObjectsIfNull()
	{
		if (gPlayer.data == null)
		{
			gPlayer.data = new mPlayer();
		}

		if (gPlayer.dataExt == null)
		{
			gPlayer.dataExt = new mPlayerExt();
		}

		if (gPlayer.dataExt2 == null)
		{
			gPlayer.dataExt2 = new mPlayerExt2();
		}

		if (gPlayer.storedPrizes == null)
		{
			gPlayer.storedPrizes = new mStoredPrizes();
		}
	}

	private static void LoadDefaultTables()
	{
		// The resource must exist as a TextAsset; otherwise inAsset is null and the ToString call
		// throws.
		var inAsset = Resources.Load("defaultTableSeriliazed") as TextAsset;
		
		//Load defaultTables section offline
		XmlSerializer ser = new XmlSerializer (typeof(List<mTableItem>));
		StringReader rea = new StringReader (inAsset.ToString());	
		gPlayer.data.tableItems = (List<mTableItem>)(ser.Deserialize (rea));
		
		//same content, but for different table
		XmlSerializer ser2 = new XmlSerializer (typeof(List<mTableItem>));
		// Deserializing the same text a second time gives the jungle table its own list objects,
		// so edits to one table's items don't reach the other.
		StringReader rea2 = new StringReader (inAsset.ToString());	
		gPlayer.dataExt.tableItems_Jungle = (List<mTableItem>)(ser2.Deserialize (rea2));
	}
}

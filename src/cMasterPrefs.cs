using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's save: counters, settings, table items, prizes, quests, upgrades, tournament
/// fields, review status and ad ids. It is kept as one JSON file under
/// Application.persistentDataPath, read on the first access to Instance and written by
/// WriteToDisk. The same JSON is the state the server keeps.
/// </summary>
public class cMasterPrefs
{
	public enum Tables
	{
		MAIN_TABLE,
		JUNGLE
	}

	public const string kFileName = "masterPrefs.json";

	// Replace, so that loading never appends to the default lists and dictionaries.
	private static readonly JsonSerializerSettings kJsonSettings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };

	private static cMasterPrefs instance;

	public static cMasterPrefs Instance
	{
		get
		{
			if (instance == null)
			{
				instance = LoadFromDisk();
			}
			return instance;
		}
	}

	#region Player counters
	public int Coins { get; set; }
	public int Dollars { get; set; }
	public int GoldBars { get; set; }
	public int Diamonds { get; set; }
	public int SpinTokens { get; set; }
	public int InstantKarmaCount { get; set; }
	public int Level { get; set; } = 1;
	public int XP { get; set; } = 1;
	public int TableId { get; set; } = gConstants.cJungleTableId;
	public int CoinScore { get; set; }
	public int PrizeDropperCoins { get; set; }
	public int TotalPrizesOceanTable { get; set; }
	public int SlotWinUsedCount { get; set; }
	public int SpinWheelUsedCount { get; set; }
	public int InstantKarmaUsedCount { get; set; }
	public int InstantKarmaFreeTries { get; set; } = 4;
	public bool InstantKarmaFreeTryMegaDozer { get; set; }
	public bool InstantKarmaFreeTryGumBall { get; set; }
	public bool InstantKarmaFreeTryCandyWalls { get; set; }
	public bool InstantKarmaFreeTryCocaWind { get; set; }
	public int SessionNumber { get; set; }
	public int RateUsSessionNumber { get; set; }
	public bool AfxSoundOn { get; set; } = true;
	#endregion

	#region Purchases
	public int IapCoinsCount { get; set; }
	public int IapCoinsPrice { get; set; }
	public int IapBucksCount { get; set; }
	public int IapBucksPrice { get; set; }
	public int IapTokenCount { get; set; }
	public int IapTokenPrice { get; set; }
	public int IapPotionsCount { get; set; }
	public int IapPotionsPrice { get; set; }
	public int IapGoldbarsCount { get; set; }
	public int IapGoldbarsPrice { get; set; }
	public int TotalIAPCount { get; set; }
	public bool PaidUserEventSent { get; set; }
	#endregion

	#region Social, review and rewards
	public string UserFbId { get; set; } = string.Empty;
	public bool UserLikedUsOnFb { get; set; }
	[JsonProperty]
	public string AppReviewed { get; private set; } = string.Empty;
	public bool HasClaimedRateUsReward { get; set; }
	public bool HasClaimedFeedbackReward { get; set; }
	public bool IsFairyClickedFirstTime { get; set; } = true;
	public bool ShouldShowEventRewardBtn { get; set; }
	public double VideoForPotionTimeStamp { get; set; }
	public bool GiveTapdaqReward { get; set; }
	public Dictionary<int, int> Achievements { get; set; } = new Dictionary<int, int>();
	#endregion

	#region Ads
	public IList<int> AdNetworkProritiesSaved { get; set; }
	public string AdColonyGameID { get; set; }
	public string AdColonyRewardedZoneID { get; set; }
	public string AdColonyNonRewardedZoneID { get; set; }
	public string AppLovinGameID { get; set; }
	public string UnityGameID { get; set; }
	public string AdMobGameID { get; set; }
	public string SuperSonicGameID { get; set; }
	public string ChartBoostGameID { get; set; }
	public string ChartBoostSceretID { get; set; }
	#endregion

	#region Tournament
	public string TournamentID { get; set; } = string.Empty;
	public int TournamentScore { get; set; }
	public int TournamentSyncTimeStamp { get; set; }
	public bool HasJoinedTournament { get; set; }
	public bool TournamentRewardGiven { get; set; }
	public bool LeaderboardSyncOnFinish { get; set; }
	public List<mTournamentLBPlayer> TournamentLBPlayers { get; set; } = new List<mTournamentLBPlayer>();
	public string TournamentSettingsJson { get; set; }
	#endregion

	#region Tables, prizes, quests and upgrades
	public List<mTableItemState> OceanTableItems { get; set; } = new List<mTableItemState>();
	public List<mTableItemState> JungleTableItems { get; set; } = new List<mTableItemState>();
	public Dictionary<int, mNextPrize> NextPrizes { get; set; } = new Dictionary<int, mNextPrize>();
	public Dictionary<int, bool> HudPrizeVisible { get; set; } = new Dictionary<int, bool>();
	// Per table: ten prizes in three colours, at index (prizeId - 1) * 3 + color.
	public Dictionary<int, mPrizeStored[]> Prizes { get; set; } = new Dictionary<int, mPrizeStored[]>();
	// Per quest card id.
	public Dictionary<int, mQuestCardState> QuestCards { get; set; } = new Dictionary<int, mQuestCardState>();
	// Per "UpgradeType_id".
	public Dictionary<string, mUpgradeState> Upgrades { get; set; } = new Dictionary<string, mUpgradeState>();
	#endregion

	public bool OldPrefsConverted { get; set; }

	// Unix time of the last write, for the welcome back coins.
	public int LastSaveTimeStamp { get; set; }

	/// <summary>
	/// The quest card in progress on the current table, -1 when every card is done.
	/// </summary>
	[JsonIgnore]
	public int CurrentQuestCard
	{
		get { return cQuestData.GetCurrentQuestCardInProgressId(TableId); }
	}

	[JsonIgnore]
	public bool IsFirstSession
	{
		get { return SessionNumber == 1; }
	}

	private static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, kFileName); }
	}

	private static cMasterPrefs LoadFromDisk()
	{
		// A save that can't be read (cut short, say) is replaced by the defaults, as a corrupted old save is.
		try
		{
			if (File.Exists(FilePath))
			{
				return JsonConvert.DeserializeObject<cMasterPrefs>(File.ReadAllText(FilePath), kJsonSettings);
			}
		}
		catch (JsonException)
		{
		}
		return new cMasterPrefs();
	}

	public void WriteToDisk()
	{
		LastSaveTimeStamp = cUtils.ConvertFromTimeToUnix(DateTime.Now);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, kJsonSettings));
	}

	#region Old prefs
	public bool HaveOldPrefsConvertedToMaster()
	{
		return OldPrefsConverted;
	}

	public void ConvertOldPrefsToToMaster()
	{
		RepopulateAllMasterPrefs();
		OldPrefsConverted = true;
	}

	/// <summary>
	/// Rebuilds the save from the old prefs objects in gPlayer, as cPlayerPrefs loads them.
	/// </summary>
	public void RepopulateAllMasterPrefs()
	{
		mPlayer data = gPlayer.data;
		Coins = data.coins;
		Dollars = data.dollars;
		Level = data.level;
		XP = data.xp;
		SpinTokens = data.spinTokens;
		AfxSoundOn = data.soundOn;
		GoldBars = gPlayer.dataExt.goldBars;
		InstantKarmaCount = gPlayer.dataExt.instantKarmaCount;
		Diamonds = gPlayer.dataExt2.diamonds;
		CoinScore = gPlayer.dataExt2.coinScore;
		// The old save kept one karma meter, the ocean table's.
		cTableCurrentKarmas.SetKarmaTypeForTable(gConstants.cOceanTableId, data.karmaType);
		cTableCurrentKarmas.SetKarmaFillForTable(gConstants.cOceanTableId, data.karma);

		int[] chipLevels = { data.levelBonusCoin, data.levelXPCoin, data.levelMagnetCoin, data.levelKarmaCoin, data.levelCoinBlitz,
			data.levelCometCoin, data.levelSidePortalCoin, data.levelPrizeCoin, data.levelPremiumCoin, data.levelJokerCoin };
		int[] karmaLevels = { data.levelPowerupCoinCage, data.levelPowerupCoinQuake, data.levelPowerupMegaDozer, data.levelPowerupCoinCannon };
		int[] specialLevels = { data.levelCoinRegenTime, data.levelCoinRegenTotal, data.levelPrizeLuck, data.levelSpecialCoinLuck };
		Upgrades = new Dictionary<string, mUpgradeState>();
		CopyUpgrades(UpgradeType.Chip, chipLevels, data.coinUpgrades);
		CopyUpgrades(UpgradeType.Karma, karmaLevels, data.karmaUpgrades);
		CopyUpgrades(UpgradeType.Special, specialLevels, data.specialUpgrades);

		mPrizeStored[][] oceanPrizes = { data.prize1, data.prize2, data.prize3, data.prize4, data.prize5,
			data.prize6, data.prize7, data.prize8, data.prize9, data.prize10 };
		mPrizeStored[] ocean = new mPrizeStored[30];
		for (int i = 0; i < 30; i++)
		{
			ocean[i] = oceanPrizes[i / 3][i % 3];
		}
		Prizes = new Dictionary<int, mPrizeStored[]>();
		Prizes[gConstants.cOceanTableId] = ocean;
		// New players have no stored prizes object.
		Prizes[gConstants.cJungleTableId] = gPlayer.storedPrizes != null ? (mPrizeStored[])gPlayer.storedPrizes.prizes.Clone() : new mPrizeStored[30];

		OceanTableItems = ToItemStates(data.tableItems);
		JungleTableItems = ToItemStates(gPlayer.dataExt.tableItems_Jungle);
	}

	private void CopyUpgrades(UpgradeType type, int[] levels, mUpgradeSlot[] slots)
	{
		for (int i = 0; i < levels.Length; i++)
		{
			mUpgradeState state = new mUpgradeState();
			state.upgradelevel = levels[i];
			if (slots != null && i < slots.Length && slots[i] != null)
			{
				state.slotState = slots[i].slotState;
				state.researchStartTime = slots[i].researchStartTime;
			}
			Upgrades[type + "_" + (i + 1)] = state;
		}
	}

	private static List<mTableItemState> ToItemStates(List<mTableItem> items)
	{
		List<mTableItemState> states = new List<mTableItemState>();
		foreach (mTableItem item in items)
		{
			states.Add(new mTableItemState { prefabName = item.prefabName, posX = item.posX, posY = item.posY, posZ = item.posZ,
				rotX = item.rotX, rotY = item.rotY, rotZ = item.rotZ, rotW = item.rotW });
		}
		return states;
	}
	#endregion

	/// <summary>
	/// Copies the objects now on the tables into the save. Only the table in play is loaded: a
	/// table with no items listed in this run keeps its saved items.
	/// </summary>
	public void CopyTableItemsToPrefsData()
	{
		if (gSimulation.tableItems_Ocean.Count > 0)
			OceanTableItems = ToItemStates(gSimulation.tableItems_Ocean);
		if (gSimulation.tableItems_Jungle.Count > 0)
			JungleTableItems = ToItemStates(gSimulation.tableItems_Jungle);
	}

	private static List<mTableItemState> ToItemStates(List<mTableInstance> items)
	{
		List<mTableItemState> states = new List<mTableItemState>();
		foreach (mTableInstance item in items)
		{
			// Objects destroyed since they were spawned are gone from the table.
			if (item.instance == null)
				continue;
			Vector3 pos = item.instance.transform.position;
			Quaternion rot = item.instance.transform.rotation;
			states.Add(new mTableItemState { prefabName = item.prefabName, posX = pos.x, posY = pos.y, posZ = pos.z,
				rotX = rot.x, rotY = rot.y, rotZ = rot.z, rotW = rot.w });
		}
		return states;
	}

	/// <summary>
	/// Takes the state the server kept. Returns "" when it was taken, "Server State Outdated."
	/// when the server is behind the local XP (the local state is kept), "local and server
	/// facebook Ids mismatch." when the state is another user's, or the parse error.
	/// </summary>
	public string SetStateFromServerJson(string json)
	{
		cMasterPrefs server;
		try
		{
			server = JsonConvert.DeserializeObject<cMasterPrefs>(json, kJsonSettings);
		}
		catch (Exception e)
		{
			return e.Message;
		}
		if (server == null)
			return "Empty server state.";
		if (!string.IsNullOrEmpty(UserFbId) && !string.IsNullOrEmpty(server.UserFbId) && UserFbId != server.UserFbId)
			return "local and server facebook Ids mismatch.";
		if (server.XP < XP)
			return "Server State Outdated.";
		JsonConvert.PopulateObject(json, this, kJsonSettings);
		return string.Empty;
	}

	public void SetReviewStatus(string status)
	{
		AppReviewed = status;
	}

	public mNextPrize GetNextPrize(int tableId)
	{
		mNextPrize nextPrize;
		NextPrizes.TryGetValue(tableId, out nextPrize);
		return nextPrize;
	}

	public void SetNextPrize(int tableId, mNextPrize nextPrize)
	{
		NextPrizes[tableId] = nextPrize;
	}

	public void SetHudPrizeVisible(int tableId, bool visible)
	{
		HudPrizeVisible[tableId] = visible;
	}

	/// <summary>
	/// Status of an achievement: 0 locked, 1 unlocked, 2 processed.
	/// </summary>
	public int GetAchievement(int achievementId)
	{
		int status;
		Achievements.TryGetValue(achievementId, out status);
		return status;
	}

	public void SetAchievement(int achievementId, int status)
	{
		Achievements[achievementId] = status;
	}

	public void SaveTournamentSettings(mTournamentSettings settings)
	{
		TournamentSettingsJson = JsonConvert.SerializeObject(settings);
	}

	/// <summary>
	/// The saved tournament settings; a blank (inactive) tournament when none were saved.
	/// </summary>
	public mTournamentSettings GetTournamentSettings()
	{
		if (TournamentSettingsJson == null)
			return new mTournamentSettings();
		return JsonConvert.DeserializeObject<mTournamentSettings>(TournamentSettingsJson, kJsonSettings);
	}

	public void UpdateTournamentLBPlayers(List<mTournamentLBPlayer> players)
	{
		TournamentLBPlayers = players;
	}
}

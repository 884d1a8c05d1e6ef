using System;
using UnityEngine;

/// <summary>
/// Game rules over the save and the economy: currencies, XP, coin regen, upgrade recipes and
/// names, the welcome back coins and the level-up rewards.
/// </summary>
public static class cData
{
	private const string kLoginDialogShownStamp = "kLoginDialogShownStamp";
	private const string kLoginDialogCanceled = "kLoginDialogCanceled";

	private static readonly string[] chipNames = { "Gold Bar Chip", "XP Chip", "Mad Magnet", "Karma Chip", "Blitz Chip", "Comet Chip", "Portal Chip", "Prize Chip", "Buck Chip", "Joker Chip" };
	private static readonly string[] karmaNames = { "Coin Shield", "Coin Quake", "Mega Dozer", "Coin Cannon", "Coin Tornado", "Zombie Call", "Brain Attack", "Mega Dozer", "Bone Shield", "Dust Devil" };
	private static readonly string[] specialNames = { "Coin Regen", "Regen Max", "Prize Luck", "Chips Luck", "Karma Luck" };

	// Table prefab of each chip id - 1.
	private static readonly string[] chipPrefabNames = { "Bonus", "XP", "Magnet", "Karma", "Blitz", "Comet", "Portal", "Prize", "Premium", "Jester" };

	#region Currencies
	public static int AddCoins(int amount)
	{
		cMasterPrefs.Instance.Coins += amount;
		return cMasterPrefs.Instance.Coins;
	}

	public static int AddDollars(int amount)
	{
		cMasterPrefs.Instance.Dollars += amount;
		return cMasterPrefs.Instance.Dollars;
	}

	public static int AddGoldbars(int amount)
	{
		cMasterPrefs.Instance.GoldBars += amount;
		return cMasterPrefs.Instance.GoldBars;
	}

	public static int AddPotions(int amount)
	{
		cMasterPrefs.Instance.InstantKarmaCount += amount;
		return cMasterPrefs.Instance.InstantKarmaCount;
	}

	public static int AddSpinTokens(int amount)
	{
		cMasterPrefs.Instance.SpinTokens += amount;
		return cMasterPrefs.Instance.SpinTokens;
	}

	public static int AddDiamond(int amount)
	{
		cMasterPrefs.Instance.Diamonds += amount;
		return cMasterPrefs.Instance.Diamonds;
	}

	public static void AddKarma(int amount)
	{
		cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(amount);
	}

	public static void AddPrizeDropperCoins()
	{
		cMasterPrefs.Instance.PrizeDropperCoins++;
	}

	// Bonus coins are gold bars and party bucks are dollars.
	public static bool HasEnoughBonusCoins(int amount)
	{
		return cMasterPrefs.Instance.GoldBars >= amount;
	}

	public static bool HasEnoughPartyBucks(int amount)
	{
		return cMasterPrefs.Instance.Dollars >= amount;
	}
	#endregion

	#region XP and regen
	/// <summary>
	/// Share of the way from this level's XP to the next level's, 0 to 1; 1 at the last level.
	/// </summary>
	public static float GetXPProgress()
	{
		int level = cMasterPrefs.Instance.Level;
		mLevel next;
		if (!gEconomy.levels.TryGetValue(level + 1, out next))
			return 1f;
		int levelXp = gEconomy.levels[level].exp;
		return Mathf.Clamp01((float)(cMasterPrefs.Instance.XP - levelXp) / (next.exp - levelXp));
	}

	public static int GetXPToNextLevel()
	{
		mLevel next;
		if (!gEconomy.levels.TryGetValue(cMasterPrefs.Instance.Level + 1, out next))
			return 0;
		return next.exp - cMasterPrefs.Instance.XP;
	}

	private static float GetSpecialValue(int id)
	{
		return gEconomy.upgradesSpecial[id + "_" + cUpgradesData.GetUpgradeLevel(UpgradeType.Special, id)].value1;
	}

	/// <summary>
	/// Most coins regen brings the player to: the level's limit plus the Regen Max upgrade.
	/// </summary>
	public static int GetRegenMax()
	{
		return gEconomy.levels[cMasterPrefs.Instance.Level].coinRegenLimit + (int)GetSpecialValue(2);
	}

	/// <summary>
	/// Seconds per regenerated coin while the game is closed, from the level.
	/// </summary>
	public static int GetOfflineRegenRate()
	{
		return gEconomy.levels[cMasterPrefs.Instance.Level].coinRegenOffline;
	}

	/// <summary>
	/// Seconds per regenerated coin while playing, from the Coin Regen upgrade.
	/// </summary>
	public static int GetOnlineRegenRate()
	{
		return (int)GetSpecialValue(1);
	}

	/// <summary>
	/// Grants the coins regenerated since the last save (up to the regen max) and one spin token
	/// on the first start of a new day, and shows them in the welcome back dialog. A first start
	/// (whose save was just written by the old prefs' conversion) shows nothing.
	/// </summary>
	public static void SetWelcomeBackDialogInfo()
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		if (prefs.LastSaveTimeStamp == 0 || prefs.IsFirstSession)
			return;
		int now = cUtils.ConvertFromTimeToUnix(DateTime.Now);
		int elapsed = now - prefs.LastSaveTimeStamp;
		int earned = Mathf.Min(elapsed / GetOfflineRegenRate(), Mathf.Max(0, GetRegenMax() - prefs.Coins));
		if (earned > 0)
			AddCoins(earned);

		mWelcomeBackDialogInfo info = new mWelcomeBackDialogInfo();
		info.level = prefs.Level;
		info.currentCoins = prefs.Coins;
		info.regenLimit = GetRegenMax();
		info.earnedCoins = earned;
		info.xpToNextLevel = GetXPToNextLevel();
		info.playRegenTime = GetOnlineRegenRate();
		info.offlineRegenTime = GetOfflineRegenRate();
		info.spinTokensToAward = now / 86400 > prefs.LastSaveTimeStamp / 86400 ? 1 : 0;
		cHudDialogs.ShowWelcomeBackDialog(info);
	}
	#endregion

	#region Upgrades
	public static mRecipe GetRecipeForCoinUpgrade(int id, int level)
	{
		return gEconomy.upgradesChip[id + "_" + level].recipe;
	}

	public static mRecipe GetRecipeForKarmaUpgrade(int id, int level)
	{
		return gEconomy.upgradesKarma[id + "_" + level].recipe;
	}

	public static mRecipe GetRecipeForSpecialUpgrade(int id, int level)
	{
		return gEconomy.upgradesSpecial[id + "_" + level].recipe;
	}

	/// <summary>
	/// The prizes that research from this level to the next takes.
	/// </summary>
	public static mRecipe GetRecipeForUpgrade(UpgradeType type, int id, int level)
	{
		if (type == UpgradeType.Chip)
			return GetRecipeForCoinUpgrade(id, level);
		if (type == UpgradeType.Karma)
			return GetRecipeForKarmaUpgrade(id, level);
		return GetRecipeForSpecialUpgrade(id, level);
	}

	/// <summary>
	/// Display name of an upgrade by its id - 1.
	/// </summary>
	public static string GetNameStringForId(int index, UpgradeType type)
	{
		if (type == UpgradeType.Chip)
			return chipNames[index];
		if (type == UpgradeType.Karma)
			return karmaNames[index];
		return specialNames[index];
	}
	#endregion

	/// <summary>
	/// Drops the two rewards chosen in the level-up dialog onto the table.
	/// </summary>
	public static void SpawnLevelupReward()
	{
		foreach (mlevelupReward reward in gSimulation.levelupRewards)
		{
			GameObject prefab = null;
			if (reward.rewardType == mlevelupReward.RewardType.token)
				prefab = cSpawner.coinRefData.spinToken;
			else if (reward.rewardType == mlevelupReward.RewardType.coins25)
				prefab = cSpawner.coinRefData.coin25;
			else if (reward.rewardType == mlevelupReward.RewardType.potion)
				prefab = cSpawner.coinRefData.potion;
			else if (reward.rewardType == mlevelupReward.RewardType.chips)
				prefab = cSpawner.GetPrefab(chipPrefabNames[reward.chipId - 1]);
			cSpawner.TableSpawn(prefab);
		}
	}

	#region Game services login dialog
	public static bool IsLoginDialogCanceled()
	{
		return PlayerPrefs.GetInt(kLoginDialogCanceled, 0) == 1;
	}

	/// <summary>
	/// Seconds since the login dialog was last shown.
	/// </summary>
	public static int LoginDialogShownStamp()
	{
		return cUtils.ConvertFromTimeToUnix(DateTime.Now) - PlayerPrefs.GetInt(kLoginDialogShownStamp, 0);
	}

	public static void LoginDialogShown()
	{
		PlayerPrefs.SetInt(kLoginDialogShownStamp, cUtils.ConvertFromTimeToUnix(DateTime.Now));
	}
	#endregion
}

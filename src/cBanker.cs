using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Banks what falls into the collector by the economy's rules: coins, XP and level-ups, karma,
/// and each chip's reward by the player's upgrade level of it. Also keeps the tap-drop limiter
/// and the books of each tap-drop (coin spent, charge spent, prize dropper).
/// percent is where along the collector the object fell (1 at its left end, 0 at its right).
/// </summary>
public static class cBanker
{
	// chip ids, as keyed in gEconomy.upgradesChip ("id_level")
	private const int chipGoldBar = 1;
	private const int chipXP = 2;
	private const int chipKarma = 4;
	private const int chipBlitz = 5;
	private const int chipComet = 6;
	private const int chipPortal = 7;
	private const int chipPrize = 8;
	private const int chipBucks = 9;
	// Chip rewards by the player's upgrade level of the chip (the economy's chip rows hold only
	// spawn rates and recipes).
	private const float doubleChancePerLevel = 0.1f;
	private const int xpPerXPChipLevel = 10;
	private const float karmaPerKarmaChipLevel = 5f;
	private const int blitzCoins = 10;
	private const int blitzCoinsPerLevel = 5;
	private const int jokerChips = 3;
	private const float portalSeconds = 10f;
	private const float portalSecondsPerLevel = 5f;
	// from this prize chip level on, a prize chip spawns two prizes
	private const int doublePrizeLevel = 5;

	/// <summary>
	/// Banked coins count toward the coin score while set.
	/// </summary>
	public static bool doRecordCoins = true;
	// set while the level-up dialog is up: no further level-up until it closes
	private static bool xpMuted = false;

	#region collect
	public static void CollectCoin(float percent)
	{
		BankCoins(1);
	}

	public static void CollectCoin25(float percent)
	{
		BankCoins(25);
	}

	public static void CollectPotion(float percent)
	{
		cMasterPrefs.Instance.InstantKarmaCount++;
		cHud.UpdatePotionCount();
	}

	/// <summary>
	/// Gold bars: one, or two with the chip's chance.
	/// </summary>
	public static void CollectBonusCoin(float percent)
	{
		cMasterPrefs.Instance.GoldBars += (Random.value < GetDoubleChance(chipGoldBar)) ? 2 : 1;
		AddSpecialXP();
	}

	/// <summary>
	/// Party bucks: one, or two with the chip's chance.
	/// </summary>
	public static void CollectPremiumCoin(float percent)
	{
		cMasterPrefs.Instance.Dollars += (Random.value < GetDoubleChance(chipBucks)) ? 2 : 1;
		AddSpecialXP();
	}

	public static void CollectXPCoin(float percent)
	{
		AddXP(xpPerXPChipLevel * GetChipLevel(chipXP));
		AddSpecialXP();
	}

	public static void CollectKarmaCoin(float percent)
	{
		cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(karmaPerKarmaChipLevel * GetChipLevel(chipKarma));
		cHud.UpdateKarmaFill(false);
		AddSpecialXP();
	}

	public static void CollectPrizeCoin(float percent)
	{
		int count = (GetChipLevel(chipPrize) >= doublePrizeLevel) ? 2 : 1;
		for (int i = 0; i < count; ++i)
		{
			cSpawner.SpawnPrize();
		}
		AddSpecialXP();
	}

	/// <summary>
	/// A shower of free coins.
	/// </summary>
	public static void CollectBlitzCoin(float percent)
	{
		cSpawner.MultiBlitzSpawn(blitzCoins + blitzCoinsPerLevel * (GetChipLevel(chipBlitz) - 1));
		AddSpecialXP();
	}

	/// <summary>
	/// A mix of special chips (ids 2 to 9 of mMultiSpawnSpecial).
	/// </summary>
	public static void CollectJokerCoin(float percent)
	{
		List<int> coinIds = new List<int>();
		for (int i = 0; i < jokerChips; ++i)
		{
			coinIds.Add(Random.Range(2, 10));
		}
		cSpawner.MultiSpecialSpawn(coinIds);
		AddSpecialXP();
	}

	/// <summary>
	/// Opens the side portals for a time that grows with the chip's level.
	/// </summary>
	public static void CollectPortalCoin(float percent)
	{
		cTable.OpenPortal(portalSeconds + portalSecondsPerLevel * (GetChipLevel(chipPortal) - 1));
		AddSpecialXP();
	}

	/// <summary>
	/// Calls down one comet for each level of the chip.
	/// </summary>
	public static void CollectCometCoin(float percent)
	{
		cBlastOuts.AddComets(GetChipLevel(chipComet));
		AddSpecialXP();
	}

	public static void CollectSpinToken(float percent)
	{
		cMasterPrefs.Instance.SpinTokens++;
	}

	public static void CollectPrize(int id, int color, float percent)
	{
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, id, color);
		AddSpecialXP();
	}

	/// <summary>
	/// A trophy scores one point in a tournament the player has joined and that is running.
	/// </summary>
	public static void CollectTrophy()
	{
		if (cMasterPrefs.Instance.HasJoinedTournament && cTournamentController.IsTournamentValid())
		{
			cMasterPrefs.Instance.TournamentScore++;
			cHud.UpdateTornamentScore();
		}
	}
	#endregion

	#region coins, xp and level
	/// <summary>
	/// Each banked coin adds to the purse and the coin score, fills the karma meter by one and
	/// gives coinsToXP XP.
	/// </summary>
	private static void BankCoins(int count)
	{
		cMasterPrefs.Instance.Coins += count;
		if (doRecordCoins)
		{
			cMasterPrefs.Instance.CoinScore += count;
			// Passing the friend ahead moves the HUD's friends board on.
			if (cFBStateManager.IsUserLoggedIn() && Singleton<cFBHudLBView>.Instance.scoreFriendAhead >= 0 && cMasterPrefs.Instance.CoinScore > Singleton<cFBHudLBView>.Instance.scoreFriendAhead)
			{
				Singleton<cFBHudLBView>.Instance.OvertakeFriend();
			}
		}
		cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(count);
		AddXP(count * gEconomy.generalSettings.coinsToXP);

		cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		cHud.UpdateKarmaFill(false);
		cLeaderboards.ValidateCoinsAchievement();
	}

	private static void AddSpecialXP()
	{
		AddXP(gEconomy.generalSettings.specialToXP);
	}

	/// <summary>
	/// Adds XP, and levels up once the XP reaches the next level's exp (levels hold the total XP
	/// of each level). One level at a time: the next waits until the level-up dialog is closed.
	/// </summary>
	private static void AddXP(int xp)
	{
		cMasterPrefs.Instance.XP += xp;

		if (xpMuted)
		{
			if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.levelUp)
			{
				return;
			}
			xpMuted = false;
		}

		mLevel next;
		if (gEconomy.levels.TryGetValue(cMasterPrefs.Instance.Level + 1, out next) && cMasterPrefs.Instance.XP >= next.exp)
		{
			cMasterPrefs.Instance.Level++;
			cHudDialogs.ShowLevelUpDialog(cMasterPrefs.Instance.Level);
			cLeaderboards.ValidateLevelUpAchievement();
		}
		cHud.UpdateLevel();
	}

	public static void MuteXP()
	{
		xpMuted = true;
	}

	private static int GetChipLevel(int chipId)
	{
		return cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, chipId);
	}

	/// <summary>
	/// Chance of a second gold bar or buck: none at level 1, then doubleChancePerLevel a level.
	/// </summary>
	private static float GetDoubleChance(int chipId)
	{
		return doubleChancePerLevel * (GetChipLevel(chipId) - 1);
	}
	#endregion

	#region limiter and tap drop
	/// <summary>
	/// Refills one limiter charge every limiterRefillTime seconds, up to limiterMax. Ticking
	/// twice in one step refills no faster.
	/// </summary>
	public static void TickLimiter()
	{
		if (gSimulation.limiterMode != cGameplay.eLimitersMode.PartTime)
		{
			return;
		}
		if (gSimulation.limiterCount >= gSimulation.limiterMax)
		{
			gSimulation.limiterLastRefillStamp = Time.time;
			return;
		}
		if ((Time.time - gSimulation.limiterLastRefillStamp) >= gSimulation.limiterRefillTime)
		{
			gSimulation.limiterCount++;
			gSimulation.limiterLastRefillStamp = Time.time;
		}
	}

	/// <summary>
	/// A tapped coin costs one coin and one limiter charge, and fills the prize dropper by one;
	/// a full dropper (the level's PrizeDropRate) drops a prize and starts again from zero.
	/// </summary>
	public static void DoTapCoinDropCalculations()
	{
		cMasterPrefs.Instance.Coins--;
		gSimulation.limiterCount--;
		cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());

		cMasterPrefs.Instance.PrizeDropperCoins++;
		if (cMasterPrefs.Instance.PrizeDropperCoins >= gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate)
		{
			cMasterPrefs.Instance.PrizeDropperCoins = 0;
			cAudio.PlaySound(cAudio.Sound.prizeBarFull);
			cSpawner.SpawnPrize();
		}
		cHud.UpdatePrizeDropperBar();
	}
	#endregion
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TableJobsTests {
	static GameObject[] Live(string name) => Object.FindObjectsOfType<GameObject>().Where(g => g.name == name).ToArray();
	// What the table holds (a coin that the spawner morphs into a special counts once).
	static int OnTable() => gSimulation.tableItems_Jungle.Count(t => t.instance != null);

	// What the table holds that the game put there itself (a spawn by the game's own spawner).
	static GameObject Spawn(GameObject prefab) {
		GameObject spawn = null;
		Engine.Build(() => spawn = cSpawner.TableSpawn(prefab));
		return spawn;
	}

	[Fact]
	public void Job1_TapDropsACoinAndAnEmptyPurseOpensTheNeedCoinsDialog() {
		using var game = new GameSession();
		int coins = cMasterPrefs.Instance.Coins, onTable = OnTable();
		game.Run("tap -3 -2");
		Assert.Equal(coins - 1, cMasterPrefs.Instance.Coins);
		Assert.Equal(onTable + 1, OnTable());
		game.Run("tap 10 10", "wait 2");
		Assert.Equal(coins - 1, cMasterPrefs.Instance.Coins);
		Assert.Equal(onTable + 1, OnTable());
		cMasterPrefs.Instance.Coins = 0;
		game.Run("tap -3 -2");
		Assert.Equal(mHudDialogs.DialogId.needCoins, cHudDialogs.currentDialogId);
		Assert.True(cHudDialogs.refs.dlgNeedCoinsGroup.activeSelf);
		Assert.Equal(onTable + 1, OnTable());
		// it offers the video (one is always ready), whose end pays the coins
		game.Run("click eNeedCoinDialog.WatchVideo", "wait 1");
		Assert.Equal(cFreeShop.kVideoSeenCoinsReward, cMasterPrefs.Instance.Coins);
		Assert.False(cHudDialogs.refs.dlgNeedCoinsGroup.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job2_WhatFallsOffIsBankedWhereTheCollectorSendsIt() {
		using var game = new GameSession();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		int coins = prefs.Coins, xp = prefs.XP;
		// A dropped coin that falls pays back its coin, XP, coin score and karma.
		game.Run("tap -3 -2");
		string screen = game.Run("fall smallCoin", "screen");
		Assert.Equal((coins, xp + gEconomy.generalSettings.coinsToXP, 1), (prefs.Coins, prefs.XP, prefs.CoinScore));
		Assert.Equal(1f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		Assert.Contains("uiMainHud/coinText: " + coins, screen);
		int potions = prefs.InstantKarmaCount, bars = prefs.GoldBars, bucks = prefs.Dollars;
		game.Run("fall " + Spawn(cSpawner.coinRefData.potion).name, "fall " + Spawn(cSpawner.coinRefData.coinTypeBonus).name,
			"fall " + Spawn(cSpawner.coinRefData.coinTypePremium).name);
		Assert.Equal((potions + 1, bars + 1, bucks + 1), (prefs.InstantKarmaCount, prefs.GoldBars, prefs.Dollars));
		xp = prefs.XP;
		game.Run("fall " + Spawn(cSpawner.coinRefData.coinTypeXP).name);
		Assert.Equal(xp + 10 + gEconomy.generalSettings.specialToXP, prefs.XP);
		// The first quest card wants prize 2 in colour 0: banking one counts it and readies a cell.
		GameObject prize = Spawn(cSpawner.GetPrizePrefabObject(2, 0));
		game.Run("fall " + prize.name);
		Assert.Equal(1, cPrizeData.GetCountForPrizeWithColor(prefs.TableId, 2, 0));
		Assert.Equal("1", cHud.refs.questCounterLabel.text);
		Assert.Single(Live(prize.name));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job3_BankedXpLevelsUpOneLevelAtATimeBehindTheDialogWhoseOkDropsItsTwoRewards() {
		using var game = new GameSession();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		prefs.XP = gEconomy.levels[3].exp - 1;
		game.Run("fall smallCoin", "wait 1");
		Assert.Equal(2, prefs.Level);
		Assert.Equal(mHudDialogs.DialogId.levelUp, cHudDialogs.currentDialogId);
		pUIHudDialogReferences refs = cHudDialogs.refs;
		Assert.True(refs.dlgLevelUpGroup.activeSelf);
		Assert.Single(new[] { refs.reward1Potion, refs.reward1Coin, refs.reward1Token, refs.reward1Chip.gameObject }, g => g.activeSelf);
		Assert.Single(new[] { refs.reward2Potion, refs.reward2Coin, refs.reward2Token, refs.reward2Chip.gameObject }, g => g.activeSelf);
		Assert.Contains(Object.FindObjectsOfType<GameObject>(), g => g.name.EndsWith("Fireworks(Clone)"));
		Assert.Equal("2", cHud.refs.levelText.text);
		// while the dialog is up, XP counts but levels wait
		game.Run("fall smallCoin");
		Assert.Equal((2, gEconomy.levels[3].exp + 1), (prefs.Level, prefs.XP));
		int items = gSimulation.tableItems_Jungle.Count;
		game.Run("click eHudDialogOk");
		Assert.NotEqual(mHudDialogs.DialogId.levelUp, cHudDialogs.currentDialogId);
		Assert.False(refs.dlgLevelUpGroup.activeSelf);
		Assert.Equal(items + 2, gSimulation.tableItems_Jungle.Count);
		Assert.All(gSimulation.tableItems_Jungle.Skip(items), t => Assert.True(t.instance.activeInHierarchy));
		game.Run("fall smallCoin");
		Assert.Equal(3, prefs.Level);
		Assert.Equal(2f / (gEconomy.levels[4].exp - gEconomy.levels[3].exp), cHud.refs.xpFill.fillAmount, 4);
		// An offer tapped while the share prompt is up opens in its turn, after this level's dialog.
		game.Run("click eShowStartrerPackDlg", "click eHudDialogCancel", "click eHudDialogOk");
		Assert.Equal(mHudDialogs.DialogId.starterPackSaleDialog, cHudDialogs.currentDialogId);
		Assert.True(refs.starterPackSaleOffer.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job4_CoinsAndChargesComeBackOverTimeAndTheOfflineCoinsAfterARestart() {
		using var first = new GameSession();
		cMasterPrefs.Instance.Coins = 50;
		first.Run("wait " + (cData.GetOnlineRegenRate() + 1));
		Assert.Equal(51, cMasterPrefs.Instance.Coins);
		gSimulation.limiterCount = 0;
		first.Run("wait 2");
		Assert.Equal(gSimulation.limiterMax, gSimulation.limiterCount);
		// An hour passes with the game closed. No tournament running: during one, its joining
		// dialog takes the summary's place.
		using var second = first.RestartAway(3600, save => save["TournamentSyncTimeStamp"] = 0);
		int earned = 3600 / cData.GetOfflineRegenRate();
		Assert.Equal(mHudDialogs.DialogId.welcomeBack, cHudDialogs.currentDialogId);
		Assert.Equal(51 + earned, cMasterPrefs.Instance.Coins);
		Assert.Contains("earnedCoins: " + earned, second.Run("screen"));
		second.Run("click eHudDialogOk");
		Assert.NotEqual(mHudDialogs.DialogId.welcomeBack, cHudDialogs.currentDialogId);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job5_TheDialogChangesTheNextPrizeAndTheFullBarDropsItInABoxThatOpensOnLanding() {
		var first = new GameSession();
		int rate = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate;
		for (int i = 0; i < rate - 1; i++) first.Run("tap -3 -2", "wait 0.3");
		Assert.Equal((rate - 1) / (float)rate, cHud.refs.prizeDropperFill.fillAmount, 3);
		Assert.Empty(Live("PrizeBox(Clone)"));

		// The dialog's buttons call it by message. A new player's change is the tutorial's: its free
		// button takes the paid buy's place, once, and the quest prize then shows the buy disabled.
		Assert.Contains("not shown", first.Run("click cuUpcomingPrize.ChangeToFreeQuestPrizeClicked"));
		first.Run("click eChangePrize");
		Assert.Equal(mHudDialogs.DialogId.changeUpcomingPrize, cHudDialogs.currentDialogId);
		int bucks = cMasterPrefs.Instance.Dollars;
		Assert.Contains("not shown", first.Run("click cuUpcomingPrize.ChangeToQuestPrizeClicked"));
		first.Run("click cuUpcomingPrize.ChangeToFreeQuestPrizeClicked");
		mNextPrize next = cNextBarPrize.GetNextPrize();
		Assert.True(cPrizeData.IsImportantPrize(cMasterPrefs.Instance.TableId, next.prizeId, next.prizeColor));
		Assert.Equal(bucks, cMasterPrefs.Instance.Dollars);
		Assert.Contains("not shown", first.Run("click cuUpcomingPrize.ChangeToFreeQuestPrizeClicked"));
		Assert.Contains("not shown", first.Run("click cuUpcomingPrize.ChangeToQuestPrizeClicked"));
		first.Run("click cuUpcomingPrize.CloseClicked");
		Assert.Equal(mHudDialogs.DialogId.none, cHudDialogs.currentDialogId);

		// The free change filled the bar: the next tap drops the box; on landing it gives the prize, which banks.
		first.Run("tap -3 -2");
		Assert.Single(Live("PrizeBox(Clone)"));
		Assert.Equal(0, cHud.refs.prizeDropperFill.fillAmount);
		first.Run("land PrizeBox(Clone)", "wait 2.5");
		Assert.Empty(Live("PrizeBox(Clone)"));
		GameObject prize = Object.FindObjectsOfType<GameObject>().Single(g => g.tag == "prize" && g.GetComponent<pOriginalPrizeState>().id == next.prizeId);
		first.Run("fall " + prize.name);
		Assert.Equal(1, cPrizeData.GetCountForPrizeWithColor(cMasterPrefs.Instance.TableId, next.prizeId, next.prizeColor));
		Assert.Equal("1", cHud.refs.questCounterLabel.text);

		// After a restart the change is paid: a swap for 3 bucks, refused when they are short, and
		// the quest prize's buy while the next prize is a filler.
		first.Run("quit");
		using var game = first.Restart();
		int table = cMasterPrefs.Instance.TableId;
		void FillerNext() => cMasterPrefs.Instance.SetNextPrize(table, Enumerable.Range(1, 10).Select(id => new mNextPrize { prizeId = id }).First(p => !cPrizeData.IsImportantPrize(table, p.prizeId, 0)));
		FillerNext();
		game.Run("click eChangePrize");
		Assert.Contains("not shown", game.Run("click cuUpcomingPrize.ChangeToFreeQuestPrizeClicked"));
		bucks = cMasterPrefs.Instance.Dollars;
		game.Run("click cuUpcomingPrize.ChangeBucksClicked", "wait 3");
		Assert.Equal(bucks - 3, cMasterPrefs.Instance.Dollars);
		game.Run("click cuUpcomingPrize.CloseClicked");
		FillerNext();
		game.Run("click eChangePrize");
		var dialog = cHudDialogs.refs.changeUpcomingPrizeDlg.GetComponent<cuUpcomingPrize>();
		cMasterPrefs.Instance.Dollars = 2;
		game.Run("click cuUpcomingPrize.ChangeBucksClicked");
		Assert.Equal(2, cMasterPrefs.Instance.Dollars);
		Assert.True(dialog.notEnoughDlg.activeSelf);
		game.Run("click cuUpcomingPrize.NeedMoreCloseClicked");
		cMasterPrefs.Instance.Dollars = 100;
		game.Run("click cuUpcomingPrize.ChangeToQuestPrizeClicked");
		next = cNextBarPrize.GetNextPrize();
		Assert.True(cPrizeData.IsImportantPrize(table, next.prizeId, next.prizeColor));
		Assert.Equal(90, cMasterPrefs.Instance.Dollars);
		Assert.Contains("not shown", game.Run("click cuUpcomingPrize.ChangeToQuestPrizeClicked"));

		// The ocean table (which the player can't reach here) draws from its own pools: its quest prize
		// is one its card needs, and paid swaps draw from its quest and filler lists.
		cMasterPrefs.Instance.TableId = table = gConstants.cOceanTableId;
		for (int i = 0; i < 8; i++) {
			game.Run("click cuUpcomingPrize.CloseClicked");
			FillerNext();
			game.Run("click eChangePrize", "click cuUpcomingPrize.ChangeBucksClicked", "wait 3");
		}
		Assert.Equal(90 - 8 * 3, cMasterPrefs.Instance.Dollars);
		game.Run("click cuUpcomingPrize.CloseClicked");
		FillerNext();
		game.Run("click eChangePrize", "click cuUpcomingPrize.ChangeToQuestPrizeClicked");
		next = cNextBarPrize.GetNextPrize();
		Assert.True(cPrizeData.IsImportantPrize(table, next.prizeId, next.prizeColor));
		Assert.Equal(90 - 8 * 3 - 10, cMasterPrefs.Instance.Dollars);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job6_AFullKarmaMeterFiresTheTablesPowerUpUntilItEnds() {
		using var game = new GameSession();
		for (int i = 0; i < 4; i++) game.Run("fall " + Spawn(cSpawner.coinRefData.coin25).name);
		Assert.Equal(gEconomy.generalSettings.maxKarma, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		Assert.True(cHud.refs.karmaBtn.activeSelf);
		Assert.Equal(cKarmas.InstantKarmaEgyptMonkeyDrum, cTableCurrentKarmas.GetKarmaTypeForCurrentTable());
		game.Run("click eKarmaClicked");
		Assert.True(cTable.isCoinQuakeEgyptOn());
		Assert.Equal(0, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		// A meter filled again while the drum still runs does not fire it twice.
		for (int i = 0; i < 4; i++) game.Run("fall " + Spawn(cSpawner.coinRefData.coin25).name);
		game.Run("click eKarmaClicked");
		Assert.Equal(gEconomy.generalSettings.maxKarma, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		game.Run("wait 11");
		Assert.False(cHud.isPowerUpActive());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job7_InstantKarmaFiresThePowerForAPotionOrAFreeTryAndElseOffersAPotion() {
		using var game = new GameSession();
		game.Run("fall " + Spawn(cSpawner.coinRefData.potion).name, "click eHudInstantKarmaClick");
		Assert.Equal(mHudDialogs.DialogId.intantKarmaDialog, cHudDialogs.currentDialogId);
		Assert.True(cHudDialogs.refs.instantKarmaDialogGroup.activeSelf);
		game.Run("click eInstantKarmaClick karmaType=" + cKarmas.InstantKarmaEgyptMonkeyDrum);
		Assert.True(cTable.isCoinQuakeEgyptOn());
		Assert.Equal(0, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.False(cHudDialogs.refs.instantKarmaDialogGroup.activeSelf);

		int tries = cMasterPrefs.Instance.InstantKarmaFreeTries;
		game.Run("click eHudInstantKarmaClick", "click eInstantKarmaClick karmaType=" + cKarmas.InstantKarmaMegaDozerMonkey);
		Assert.True(cTable.isMonkeyMegaDozerActive());
		Assert.Equal(tries - 1, cMasterPrefs.Instance.InstantKarmaFreeTries);

		game.Run("wait 12", "click eHudInstantKarmaClick", "click eInstantKarmaClick karmaType=" + cKarmas.InstantKarmaEgyptMonkeyDrum);
		Assert.Equal(mHudDialogs.DialogId.needKarmaPotion, cHudDialogs.currentDialogId);
		Assert.True(cHudDialogs.refs.needPotionDlgGroup.activeSelf);
		Assert.False(cTable.isCoinQuakeEgyptOn());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job8_TheFlyingBoxGivesItsRewardOrAsksAboutAnAdAndNoTapThrows() {
		using var game = new GameSession();
		var raised = new List<RewardType>();
		System.Action<RewardType> listen = raised.Add;
		cFlyingBox.OnFlyingBoxRewardReceived += listen;
		try {
			// The box is away for its interval first, then flies.
			Assert.Contains("not shown", game.Run("wait 290", "click eFlyingBoxClick"));
			game.Run("wait 20");
			Assert.True(cHud.refs.flyingBox.activeSelf);
			int coins = cMasterPrefs.Instance.Coins;
			game.Run("click eFlyingBoxClick");
			Assert.Equal(new[] { RewardType.Coins }, raised);
			Assert.Equal(coins + 20, cMasterPrefs.Instance.Coins);
			Assert.False(cHud.refs.flyingBox.activeSelf);
			Assert.False(cMasterPrefs.Instance.IsFairyClickedFirstTime);
			// After a claim it stays away for its interval again (counted once its flight is over), then comes back.
			Assert.Contains("not shown", game.Run("wait 290", "click eFlyingBoxClick"));
			game.Run("wait 60");
			Assert.True(cHud.refs.flyingBox.activeSelf);
			for (int i = 0; i < 20 && cHudDialogs.currentDialogId != mHudDialogs.DialogId.adsConfirmationDialog; i++) {
				cHud.flyingBoxInvisibleTime = 1;
				game.Run("wait 2.5", "click eFlyingBoxClick");
			}
			Assert.True(cHudDialogs.refs.AdsConfirmationDlg.activeSelf);
			// The ad offer names the bonus that its watched video pays.
			string offer = cHudDialogs.refs.AdsConfirmationDlg.GetComponent<cAdsConfirmationDlg>().RewardText.text;
			cMasterPrefs p = cMasterPrefs.Instance;
			int[] before = { p.Coins, p.Dollars, p.GoldBars, p.SpinTokens, p.InstantKarmaCount };
			game.Run("click eShowAdsOnFairyClick");
			int[] gained = { p.Coins - before[0], p.Dollars - before[1], p.GoldBars - before[2], p.SpinTokens - before[3], p.InstantKarmaCount - before[4] };
			string[] names = { "Coins", "Party Bucks", "Gold Bars", "Spin Token", "Potion" };
			int k = System.Array.FindIndex(names, offer.EndsWith);
			Assert.Equal("the fairy bonus : " + gained[k] + " " + names[k], offer);
			game.Run("click eHudDialogOk");
			Assert.False(cHudDialogs.refs.AdsConfirmationDlg.activeSelf);
		} finally { cFlyingBox.OnFlyingBoxRewardReceived -= listen; }
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void Job9_TheZombieWarningOpensItsDialogAndTheDecorationsMove() {
		using var game = new GameSession();
		// Below the trigger no warning shows; over it a check shows it, and the next one lets the zombies pass.
		game.Run("tap -3 -2", "wait 11");
		Assert.False(cSpawner.helper.zombieWarning.activeSelf);
		while (OnTable() <= gSimulation.zombieTrigger) Spawn(cSpawner.coinRefData.coinSmall);
		Animation zombies = cSpawner.helper.GetComponent<Animation>();
		for (int i = 0; i < 24 && !cSpawner.helper.zombieWarning.activeSelf; i++) game.Run("tap -3 -2", "wait 0.5");
		float warned = Time.time;
		Assert.False(zombies.isPlaying);
		game.Run("click eZombieWarningClicked");
		Assert.Equal(mHudDialogs.DialogId.zombie, cHudDialogs.currentDialogId);
		Assert.True(cHudDialogs.refs.dlgZombieGroup.activeSelf);
		game.Run("click eHudDialogOk");
		Assert.False(cHudDialogs.refs.dlgZombieGroup.activeSelf);
		game.Run("wait 3");
		Assert.False(cSpawner.helper.zombieWarning.activeSelf);
		while (!zombies.isPlaying && Time.time - warned < 12) game.Run("wait 0.5");
		Assert.True(zombies.isPlaying);
		Assert.InRange(Time.time - warned, 9.5f, 11);
		// They take the small coins beyond those they leave (a special may have replaced one since).
		Assert.InRange(gSimulation.tableItems_Jungle.Count(t => t.instance != null && t.tag == "smallCoin"), gSimulation.zombieLeaveCoins - 1, gSimulation.zombieLeaveCoins);

		// The table's decorations, as the scene holds them.
		var spinners = new[] { "wheel", "lollipop", "spiral", "balloon" }.Select(GameObject.Find).ToList();
		GameObject belt = GameObject.Find("conveyor"), door = GameObject.Find("door"), water = GameObject.Find("water");
		var turned = spinners.Select(g => g.transform.rotation).ToList();
		game.Run("wait 0.5");
		Assert.All(spinners, g => Assert.NotEqual(turned[spinners.IndexOf(g)], g.transform.rotation));
		Assert.NotEqual(Vector2.zero, belt.GetComponent<Renderer>().material.mainTextureOffset);
		game.Run("wait 2");
		Assert.NotEqual(Vector3.zero, door.GetComponent<TweenRotation>().to);
		Assert.True(water.GetComponent<pWaterAnimationController>().IsInvoking("playWater_3_Animation"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TappingAWhileMorphsPlainCoinsIntoSpecials() {
		using var game = new GameSession();
		Random.InitState(1);
		bool special() => gSimulation.tableItems_Jungle.Any(t => t.instance != null && cSpawner.isSpecialCoin(t.tag));
		for (int i = 0; i < 180 && !special(); i++) game.Run("tap -3 -2", "wait 0.8");
		Assert.True(special());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheDevSpawnerSpawnsThePickedItemAndResetsThePlayedTable() {
		using var game = new GameSession(development: true);
		game.Run("click eSpawnerClick", "wait 1");
		int items = gSimulation.tableItems_Jungle.Count;
		game.Run("click eDevSpawnClick item=Bonus", "click eDevSpawnClick item=PrizeBox", "click eDevSpawnClick spawn=Random", "click eDevSpawnClick spawn=Edge", "click eDevSpawnClick item=2_puppy_a", "click eDevSpawnClick spawn=Prize");
		Assert.Equal(new[] { "bonusCoin", "bonusCoin" }, gSimulation.tableItems_Jungle.Skip(items).Select(t => t.tag));
		// the prize comes in its box
		Assert.Single(Live("PrizeBox(Clone)"));
		GameObject bonus = gSimulation.tableItems_Jungle[items].instance;
		// The jungle table is played: its items go, and the default table's 50 coins come.
		game.Run("click eDevSpawnClick spawn=Reset");
		Assert.Equal(50, gSimulation.tableItems_Jungle.Count);
		Assert.False(bonus);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATapIsRefusedWithoutChargeOrCoinsAndBeyondTheFarEdge() {
		using var game = new GameSession();
		Assert.Equal(mHudDialogs.DialogId.none, cHudDialogs.currentDialogId);
		int coins = cMasterPrefs.Instance.Coins, onTable = OnTable();
		gSimulation.limiterCount = 0;
		game.Run("tap -3 -2");
		Assert.Equal(coins, cMasterPrefs.Instance.Coins);
		// Up to dropZAllowedOffset past the far edge the drop is pulled back; further on it is ignored.
		game.Run("wait 2", "tap -3 " + (gSimulation.dropMaxZ + gSimulation.dropZAllowedOffset + 0.2f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.Equal(coins, cMasterPrefs.Instance.Coins);
		game.Run("tap -3 " + (gSimulation.dropMaxZ + 0.3f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.Equal(coins - 1, cMasterPrefs.Instance.Coins);
		Assert.Equal(onTable + 1, OnTable());
		// An empty purse with fewer than five charges only buzzes.
		cMasterPrefs.Instance.Coins = 0;
		gSimulation.limiterCount = 4;
		game.Run("tap -3 -2");
		Assert.Equal(0, cMasterPrefs.Instance.Coins);
		Assert.Equal(mHudDialogs.DialogId.none, cHudDialogs.currentDialogId);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void DaysAwayGiveCoinsOnlyUpToTheRegenMaxAndTheDaysSpinToken() {
		using var first = new GameSession();
		using var second = first.RestartAway(2 * 86400);
		Assert.Equal(mHudDialogs.DialogId.welcomeBack, cHudDialogs.currentDialogId);
		Assert.Equal(cData.GetRegenMax(), cMasterPrefs.Instance.Coins);
		int tokens = gSimulation.spinTokenCount;
		second.Run("click eHudDialogOk");
		Assert.Equal(tokens + 1, gSimulation.spinTokenCount);
		Assert.Equal("spinToken", gSimulation.tableItems_Jungle.Last().tag);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void InstantKarmaRefusesALockedPowerAndAnUnpaidPotion() {
		using var game = new GameSession();
		cMasterPrefs.Instance.InstantKarmaFreeTryMegaDozer = true;
		game.Run("click eHudInstantKarmaClick", "click eInstantKarmaClick karmaType=" + cKarmas.InstantKarmaMegaDozerMonkey);
		Assert.Equal(mHudDialogs.DialogId.karmaPowerLocked, cHudDialogs.currentDialogId);
		Assert.False(cTable.isMonkeyMegaDozerActive());
		game.Run("click eHudDialogOk");
		Assert.Equal(mHudDialogs.DialogId.intantKarmaDialog, cHudDialogs.currentDialogId);
		// With no potion and no free try left, a power refused for want of a potion keeps its free try.
		cMasterPrefs.Instance.InstantKarmaFreeTries = 0;
		game.Run("click eInstantKarmaClick karmaType=" + cKarmas.InstantKarmaGumBall);
		Assert.False(cMasterPrefs.Instance.InstantKarmaFreeTryGumBall);
		game.Run("click eHudDialogCancel", "click eInstantKarmaClick karmaType=" + cKarmas.InstantKarmaEgyptMonkeyDrum);
		Assert.Equal(mHudDialogs.DialogId.needKarmaPotion, cHudDialogs.currentDialogId);
		game.Run("click eHudDialogOk", "wait 1");
		Assert.Equal(0, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.False(cTable.isCoinQuakeEgyptOn());
		Assert.False(cHudDialogs.refs.needPotionDlgGroup.activeSelf);
		Assert.Equal(mHudDialogs.DialogId.intantKarmaDialog, cHudDialogs.currentDialogId);
		Assert.Empty(Engine.Exceptions);
	}
}

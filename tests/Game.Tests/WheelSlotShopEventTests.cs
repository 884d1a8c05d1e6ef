/*
 * Tests that drive a GameSession through scripted commands ("click", "wait", "fall", "screen") and
 * check the outcome in three places: the counters on cMasterPrefs.Instance, static fields of the
 * game classes, and the text dump that "screen" returns. Each test opens its own session in a
 * using, so the session is disposed when the test ends. Static switches such as
 * GoogleIAB.TestPurchasesPaid, MSRVS.webURL and the cEventSettings dates are set before the
 * commands that read them. The helpers EventToday, ReturnsTheNextDay and Stock give the tests a
 * shared way to arrange the calendar, bring a player back the next day and measure gains. Every
 * test except GrantAWish ends by requiring Engine.Exceptions to be empty; that test checks it only
 * in its second block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class WheelSlotShopEventTests {
	/// <summary>
	/// The shop is looked up on each call, not cached, so it always reads the scene of whichever
	/// session is current.
	/// </summary>
	static pUIShopReferences Shop() => GameObject.Find("UIShopReferences").GetComponent<pUIShopReferences>();

	[Fact]
	public void AWheelSpinTakesATokenStopsOnASlotAndPaysItsPrize() {
		using var game = new GameSession();
		// Opening the wheel screen leaves exactly one token, which the first spin uses up.
		game.Run("click eSpinSlotsClick");
		Assert.Equal(1, cMasterPrefs.Instance.SpinTokens);
		// These counters are read before the spin, so the prize can be checked against them
		// whichever currency it turns out to be.
		int coins = cMasterPrefs.Instance.Coins, bucks = cMasterPrefs.Instance.Dollars, bars = cMasterPrefs.Instance.GoldBars;
		game.Run("click eSpinWheelClick");
		Assert.Equal(0, cMasterPrefs.Instance.SpinTokens);
		// The 15-second wait lets the wheel stop before the label is read.
		Assert.Contains("UIGrandWheelReferences/lblSpinTokens: 0", game.Run("wait 15", "screen"));
		mWheelSlot slot = cWheel.winningSlot;
		Assert.Contains(slot, gEconomy.standardWheelSlots.Values);
		// Only the branch for the slot's reward type runs; type 1 is checked on coins, 2 on
		// dollars and 3 on gold bars, and any other type goes unchecked here.
		if (slot.rewardType == 1) Assert.Equal(coins + slot.quantity, cMasterPrefs.Instance.Coins);
		if (slot.rewardType == 2) Assert.Equal(bucks + slot.quantity, cMasterPrefs.Instance.Dollars);
		if (slot.rewardType == 3) Assert.Equal(bars + slot.quantity, cMasterPrefs.Instance.GoldBars);
		Assert.False(cWheel.spinOn);
		// no token left: the buy-more dialog, and nothing is taken
		var wheel = GameObject.Find("UIGrandWheelReferences").GetComponent<pUIGrandWheelReferences>();
		Assert.False(wheel.GetMoreDialog.activeSelf);
		// A spin with no tokens opens the dialog instead of spinning; the wait gives the dialog
		// time to appear.
		game.Run("click eSpinWheelClick", "wait 1");
		Assert.True(wheel.GetMoreDialog.activeSelf);
		Assert.Equal(0, cMasterPrefs.Instance.SpinTokens);
		// closed, a token won by a video spins and pays again
		game.Run("click eGetMoreDlgClose", "click eWatchVideo isSpinReward=true", "click eSpinWheelClick", "wait 15");
		Assert.False(wheel.GetMoreDialog.activeSelf);
		Assert.Equal(0, cMasterPrefs.Instance.SpinTokens);
		Assert.Equal(2, cMasterPrefs.Instance.SpinWheelUsedCount);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheSlotMachineTakesTheBucksBetAndPaysWhatTheReelsShow() {
		using var game = new GameSession();
		// Choosing the bucks bet sets the bet to 5 before anything is spent.
		game.Run("click eSlotMachineClick", "click eSlotButtonClick button=BetBucks");
		Assert.Equal(5, cSlot.betAmount);
		int bucks = cMasterPrefs.Instance.Dollars;
		game.Run("click eSlotButtonClick button=Spin");
		// Spin takes the bet at once; the reels are still turning at this point.
		Assert.Equal(bucks - 5, cMasterPrefs.Instance.Dollars);
		Assert.True(cSlot.isSpinning);
		// This snapshot is taken after the bet was taken, so the difference measured later is the
		// payout alone, without the bet.
		int stock = Stock();
		string screen = game.Run("wait 16", "screen");
		Assert.False(cSlot.isSpinning);
		// The sprite names on the stopped reels, together with the winning label, decide which
		// payout is expected.
		string[] reels = cSlot.slotRefs.reels.Select(r => r.GetComponent<UISprite>().spriteName).ToArray();
		string win = cSlot.slotRefs.winningLabel.text;
		// a win pays what the pay table shows, a miss 5 coins; three lemons pay nothing (left as the code has it)
		int paid = win != "00" ? int.Parse(win) : reels.All(r => r == "lemon") ? 0 : 5;
		// Stock sums all six counters, so the payout is checked without knowing which currency it
		// came in.
		Assert.Equal(paid, Stock() - stock);
		// the counters show the new stock once the stars land
		Assert.Contains("UISlotReferences/lblCoins: " + cMasterPrefs.Instance.Coins, screen);
		Assert.Contains("UISlotReferences/lblBucks: " + cMasterPrefs.Instance.Dollars, screen);
		Assert.Contains("UISlotReferences/lblTokens: " + cMasterPrefs.Instance.SpinTokens, screen);
		Assert.Contains("UISlotReferences/lblDiamonds: " + cMasterPrefs.Instance.Diamonds, screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ThePayTablePaysEachLineByTheBetFactor() {
		using var game = new GameSession();
		// The player is given 100 bars so the 20-bar gold bet can be paid.
		cMasterPrefs.Instance.GoldBars = 100;
		game.Run("click eSlotMachineClick", "click eSlotButtonClick button=BetGoldBars");
		Assert.Equal(2, cSlot.betFactor);
		Assert.Equal(20, cSlot.betAmount);
		// Each row gives the forced reel line, a getter for the counter it should raise and the
		// expected gain at bet factor 2.
		var lines = new (string[] reels, Func<int> stock, int pays)[] {
			(new[] { "cherry", "cherry", "cherry" }, () => cMasterPrefs.Instance.Dollars, 100),
			(new[] { "cherry", "cherry", "bell" }, () => cMasterPrefs.Instance.Diamonds, 2),
			(new[] { "grapes", "bell", "grapes" }, () => cMasterPrefs.Instance.SpinTokens, 6),
			(new[] { "bell", "cherry", "grapes" }, () => cMasterPrefs.Instance.Coins, 50),
			(new[] { "bell", "bar", "777" }, () => cMasterPrefs.Instance.Coins, 5),
		};
		foreach (var line in lines) {
			// the reels stop on the line, and the last one to stop has the machine pay
			GameObject[] reels = cSlot.slotRefs.reels;
			// The sprites are set by hand instead of spinning, so each pay line is fixed and no
			// bet is taken.
			for (int i = 0; i < 3; i++) reels[i].GetComponent<UISprite>().spriteName = line.reels[i];
			// GiveSpinReward is then called directly, with the prize slots pointing at the forced
			// reels.
			cSlot.prizeSlot1 = reels[0]; cSlot.prizeSlot2 = reels[1]; cSlot.prizeSlot3 = reels[2];
			// The counter is read through the row's own getter, so each line is compared in its
			// own currency.
			int before = line.stock();
			cSlot.GiveSpinReward();
			Assert.Equal(before + line.pays, line.stock());
		}
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ShopShowsItsTabsAndAnUnpaidPackEndsInTheErrorDialog() {
		using var game = new GameSession();
		string screen = game.Run("click eShopClick", "wait 1", "screen");
		Assert.Contains("UIShopReferences/bucksCell0/priceLbl: $4.99", screen);
		Assert.Contains("UIShopReferences/coinsCell3/percentageExtraLabel: 60% Extra", screen);
		int bucks = cMasterPrefs.Instance.Dollars;
		// TestPurchasesPaid is not set, so this purchase fails: the error text shows and no bucks
		// are added.
		game.Run("click eBuyShopItem itemType=bucks amount=30", "wait 1");
		Assert.True(cHudDialogs.permaRefs.purchaseDlgGroup.activeSelf);
		Assert.True(cHudDialogs.permaRefs.purchaseTxtError.activeSelf);
		Assert.Equal(bucks, cMasterPrefs.Instance.Dollars);
		Assert.Empty(Engine.Exceptions);
	}

	// A receipt server on loopback: answers the first request and gives its body.
	static Task<string> ReceiptServer(out string url) {
		// Port 0 makes the system pick a free port. The TCP listener is stopped right away, so
		// HttpListener can bind that port.
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		// The URL carries a path, but the prefix covers the whole port, so a request to any path
		// is caught.
		url = "http://127.0.0.1:" + port + "/rvs-google";
		var http = new HttpListener();
		http.Prefixes.Add("http://127.0.0.1:" + port + "/");
		http.Start();
		// GetContext blocks, so it runs on a pool thread. It serves one request, closes the
		// response, stops the listener and returns the body URL-decoded, so the JSON quotes can be
		// matched as written.
		return Task.Run(() => {
			HttpListenerContext c = http.GetContext();
			string body = new StreamReader(c.Request.InputStream).ReadToEnd();
			c.Response.Close();
			http.Stop();
			return WebUtility.UrlDecode(body);
		});
	}

	[Fact]
	public async Task APaidPackIsCreditedItsReceiptSentAndItIsConsumed() {
		using var game = new GameSession();
		game.Run("click eShopClick", "wait 1");
		// The out argument writes straight into MSRVS.webURL, so the game sends its receipt to the
		// local server. This has to happen before the purchase click.
		Task<string> receipt = ReceiptServer(out MSRVS.webURL);
		GoogleIAB.TestPurchasesPaid = true;
		int bucks = cMasterPrefs.Instance.Dollars;
		game.Run("click eBuyShopItem itemType=bucks amount=30", "wait 1");
		Assert.Equal(bucks + 30, cMasterPrefs.Instance.Dollars);
		// IapBucksCount records the 30 bucks bought, not a number of purchases.
		Assert.Equal(30, cMasterPrefs.Instance.IapBucksCount);
		Assert.Contains("UIShopReferences/lblBucks: " + (bucks + 30), game.Run("screen"));
		// WaitAsync turns a receipt that is never sent into a failure after 5 seconds, so the test
		// does not hang.
		string sent = await receipt.WaitAsync(TimeSpan.FromSeconds(5));
		Assert.Contains("purchase_data={\"orderId\"", sent);
		Assert.Contains("partybucks_d0_v30", sent);
		Assert.Contains("signature=", sent);
		// consumed, so the same pack can be bought again
		game.Run("click eBuyShopItem itemType=bucks amount=30", "wait 1");
		// Two purchases of 30 add 60 in total.
		Assert.Equal(bucks + 60, cMasterPrefs.Instance.Dollars);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheStarterPackAndTheBundlesSellAndCreditTheirItems() {
		using var game = new GameSession();
		GoogleIAB.TestPurchasesPaid = true;
		int coins = cMasterPrefs.Instance.Coins, bars = cMasterPrefs.Instance.GoldBars, tokens = cMasterPrefs.Instance.SpinTokens;
		// OK and Cancel clear the two startup dialogs before the starter pack dialog is opened.
		game.Run("click eHudDialogOk", "click eHudDialogCancel", "click eShowStartrerPackDlg");
		Assert.Equal(mHudDialogs.DialogId.starterPackSaleDialog, cHudDialogs.currentDialogId);
		// One bundle credits 600 coins, 300 bars and 30 tokens together.
		game.Run("click eBuySBundle", "wait 1");
		Assert.Equal(coins + 600, cMasterPrefs.Instance.Coins);
		Assert.Equal(bars + 300, cMasterPrefs.Instance.GoldBars);
		Assert.Equal(tokens + 30, cMasterPrefs.Instance.SpinTokens);
		Assert.Contains("uiMainHud/coinText: " + (coins + 600), game.Run("screen"));
		// during an event sale the shop offers the event bundle at its sale price
		EventToday("Christmas");
		Assert.Contains("UIShopReferences/eBundleItemLblPrice: $9.99", game.Run("click eShopClick", "wait 1", "screen"));
		Assert.True(Shop().eBundle.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheItemBundleOffersWhatThePlayerIsShortOfAndCreditsIt() {
		using var game = new GameSession();
		// a new player is short of potions and bucks
		mBundleItems[] offer = cShop.GetBundleType();
		Assert.Equal(new[] { mBundleItems.ItemType.potion, mBundleItems.ItemType.bucks }, offer.Select(b => b.itemType));
		Assert.Equal(new[] { 3, 15 }, offer.Select(b => b.value));
		// (on weekdays out of any sale the shop shows it; the test offers it as the shop does)
		cShop.bundleItems = offer;
		GoogleIAB.TestPurchasesPaid = true;
		int coins = cMasterPrefs.Instance.Coins, bucks = cMasterPrefs.Instance.Dollars;
		game.Run("click eBuyBundle type=iBundle", "wait 1");
		// The purchase also adds 150 coins, although the offer lists only potions and bucks. The
		// potion check is absolute because a fresh save starts with none.
		Assert.Equal(coins + 150, cMasterPrefs.Instance.Coins);
		Assert.Equal(3, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.Equal(bucks + 15, cMasterPrefs.Instance.Dollars);
		// a stocked player is offered none
		cMasterPrefs.Instance.InstantKarmaCount = 6; cMasterPrefs.Instance.Dollars = 101;
		cMasterPrefs.Instance.SpinTokens = 6; cMasterPrefs.Instance.GoldBars = 201;
		Assert.Null(cShop.GetBundleType());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AWatchedVideoGrantsItsRewardInTheFreeShopAndForTheFairy() {
		using var game = new GameSession();
		game.Run("click eShopClick", "wait 1", "click eOpenOfferWall");
		Assert.True(cShop.isFreeShopOpen);
		int coins = cMasterPrefs.Instance.Coins, tokens = cMasterPrefs.Instance.SpinTokens;
		string screen = game.Run("click eWatchVideo", "screen");
		// The coins reward is read from cFreeShop, so the check follows that constant if it
		// changes.
		Assert.Equal(coins + cFreeShop.kVideoSeenCoinsReward, cMasterPrefs.Instance.Coins);
		Assert.Contains("UIShopReferences/lblfreeShopCoins: " + cMasterPrefs.Instance.Coins, screen);
		game.Run("click eWatchVideo isSpinReward=true");
		Assert.Equal(tokens + cFreeShop.kVideoSeenSpinTokenReward, cMasterPrefs.Instance.SpinTokens);
		// The fairy's gold bar check is absolute: a fresh save ends with exactly 15 bars.
		game.Run("click eWatchVideoClick placement=Fairy rewardType=GoldBars");
		Assert.Equal(15, cMasterPrefs.Instance.GoldBars);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void APotionVideoStartsTheFortyEightHourWait() {
		using var game = new GameSession();
		string hud = game.Run("click eWatchVideoClick rewardType=Potions", "screen");
		Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.Contains("uiMainHud/karmaPotionCount: 1", hud);
		Assert.NotEqual(mHudDialogs.DialogId.videoNotAvailable, cHudDialogs.currentDialogId);
		// A second potion video right away shows videoNotAvailable and grants nothing.
		game.Run("click eWatchVideoClick rewardType=Potions");
		Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.Equal(mHudDialogs.DialogId.videoNotAvailable, cHudDialogs.currentDialogId);
		// and the fairy no longer draws a potion meanwhile
		Assert.All(Enumerable.Range(0, 50), i => Assert.NotEqual(RewardType.Potions, cAdsOnFairy.GetRandomRewardType()));
		Assert.Empty(Engine.Exceptions);
	}

	// The calendar is data (GameSession moves every window out of the way): one event and its
	// sale run from yesterday to tomorrow, and today to tomorrow.
	static void EventToday(string name, bool eventDays = true) {
		// The fields are found by name, so the name must match their prefix, e.g. "Christmas"
		// reaches ChristmasEventStartDate. A name with no such field makes GetField return null,
		// and SetValue then throws.
		if (eventDays) {
			// The fields are static, so SetValue takes null as its target.
			typeof(cEventSettings).GetField(name + "EventStartDate").SetValue(null, DateTime.Today.AddDays(-1));
			typeof(cEventSettings).GetField(name + "EventEndDate").SetValue(null, DateTime.Today.AddDays(1));
		}
		// With eventDays false the event window is left where the session put it, so only the sale
		// falls on today.
		typeof(cEventSettings).GetField(name + "EventSaleStartDate").SetValue(null, DateTime.Today);
		typeof(cEventSettings).GetField(name + "EventSaleEndDate").SetValue(null, DateTime.Today.AddDays(1));
	}

	[Fact]
	public void TheProductManagementServerSetsTheSaleAndItsTaggedButtonBuysTheOffer() {
		using var game = new GameSession();
		EventToday("Christmas", eventDays: false);
		// With no product server config yet, the shop shows the regular $49.99 price.
		Assert.Contains("UIShopReferences/coinsCell3/priceLbl: $49.99", game.Run("click eShopClick", "wait 1", "screen"));
		const string pack = "com.mss.zombie.dozer.coin.monster.gp.coins_d0_v300";
		// The config goes into the server folder before the restart, so the new session reads it
		// at start-up.
		File.WriteAllText(Path.Combine(game.ServerFolder, "pms.json"), "{ \"saleEnabled\": true, \"products\": [{ \"productId\": \"" + pack + "\", \"rewards\": [{ \"rewardName\": \"Coins\", \"rewardAmount\": 300 }] }], \"offers\": { \"OFFER\": \"" + pack + "\" } }");
		using var next = game.Restart();
		// The sale dates are set again because the restarted session needs them too.
		EventToday("Christmas", eventDays: false);
		Assert.Contains("UIShopReferences/coinsCell3/priceLbl: $39.99", next.Run("click eShopClick", "wait 1", "screen"));
		// a tap on the button tagged OFFER is reported and buys the pack that the server maps to it
		int coins = cMasterPrefs.Instance.Coins;
		GoogleIAB.TestPurchasesPaid = true;
		// The click targets the button controller with tag OFFER; the config maps that tag to the
		// 300-coin pack.
		next.Run("click ProductManagementSDK.Internal.PMSButtonController buttonTag=OFFER", "wait 1");
		Assert.Equal(coins + 300, cMasterPrefs.Instance.Coins);
		// The report file is read from the first session's server folder, the same folder the
		// restarted session uses.
		Assert.Contains("tap tag=OFFER", File.ReadAllText(Path.Combine(game.ServerFolder, "pms-reports.txt")));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheEventSaleOfferCountsDownAndSellsTheEventBundle() {
		// a sale whose holiday's event days are not today: its countdown runs to the sale's end,
		// the end of tomorrow; past the welcome back and the sign-in offer
		using var game = new GameSession(calendar: () => EventToday("Christmas", eventDays: false));
		Assert.False(cEventsManager.IsEventValid());
		// Example: a sale ending tomorrow at midnight plus 86399 seconds is 23:59:59 tomorrow.
		Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(86399), cEventsManager.GetCurrentEventSaleEndDate());
		string screen = game.Run("click eHudDialogOk", "click eHudDialogCancel", "click eBuyEventSaleOffer", "screen");
		// More than a day is left, so the timer starts with "1d:".
		Assert.Contains("TimerLabel:  1d:", screen);
		Assert.Equal(mHudDialogs.DialogId.EventOfferDialog, cHudDialogs.currentDialogId);
		int coins = cMasterPrefs.Instance.Coins, bucks = cMasterPrefs.Instance.Dollars, potions = cMasterPrefs.Instance.InstantKarmaCount, tokens = cMasterPrefs.Instance.SpinTokens;
		GoogleIAB.TestPurchasesPaid = true;
		// The event bundle credits 300 coins, 30 bucks, 6 potions and 15 tokens.
		game.Run("click eBuyEventBundle", "wait 1");
		Assert.Equal(coins + 300, cMasterPrefs.Instance.Coins);
		Assert.Equal(bucks + 30, cMasterPrefs.Instance.Dollars);
		Assert.Equal(potions + 6, cMasterPrefs.Instance.InstantKarmaCount);
		Assert.Equal(tokens + 15, cMasterPrefs.Instance.SpinTokens);
		// on the sale's last day, time is still left until that day's end
		cEventSettings.ChristmasEventSaleEndDate = DateTime.Today;
		// The sale end counts to 23:59:59, so a sale ending today still has time left.
		Assert.True(cEventsManager.GetEventSaleExpireSpan() > TimeSpan.Zero);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void OnAnEventsDatesItsPrizeSpawnsFromTheHudAndBankedOpensItsRewards() {
		using var game = ReturnsTheNextDay(() => EventToday("NewYear"));
		// OK clears only the welcome back; the sign-in offer stays open.
		game.Run("click eHudDialogOk");
		Assert.True(cHud.refs.eventPrizeBtn.activeSelf);
		game.Run("click eSpawnEventReward", "wait 1");
		Assert.NotNull(GameObject.Find("EventPrize0(Clone)"));
		// Spawning the prize clears the flag that shows the HUD button.
		Assert.False(cMasterPrefs.Instance.ShouldShowEventRewardBtn);
		// banked while the sign-in offer is up: the rewards open once it is closed
		game.Run("fall eventPrize", "click eHudDialogCancel");
		Assert.Null(GameObject.Find("EventPrize0(Clone)"));
		Assert.Equal(mHudDialogs.DialogId.eventBreakEggsRewardsCollect, cHudDialogs.currentDialogId);
		var eggs = cHudDialogs.refs.BreakEggsEventRewardsDlg.GetComponent<pEventRefs>();
		int stock = Stock();
		// its OK shows once two eggs are broken
		game.Run("click cBreakEggsDlg.HalloweenOkClicked");
		Assert.Equal(mHudDialogs.DialogId.eventBreakEggsRewardsCollect, cHudDialogs.currentDialogId);
		// Three eggs are clicked, but only the first two break; the click on index 1 comes last
		// and is ignored.
		game.Run("click eEggClicked index=0", "click eEggClicked index=2", "click eEggClicked index=1");
		// two eggs break, each granting what it shows; the third stays whole (a coin may regenerate meanwhile)
		int won = int.Parse(eggs.prizeAmount[0].text.Substring(1)) + int.Parse(eggs.prizeAmount[2].text.Substring(1));
		Assert.InRange(Stock() - stock, won, won + 1);
		Assert.False(eggs.prizes[1].activeSelf);
		// Once two eggs are broken, OK closes the dialog.
		game.Run("click cBreakEggsDlg.HalloweenOkClicked");
		Assert.Equal(mHudDialogs.DialogId.none, cHudDialogs.currentDialogId);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void GrantAWishAndTheHiddenBoxOpenForTheirEventsAndGrant() {
		using (var game = ReturnsTheNextDay(() => EventToday("Christmas"))) {
			game.Run("click eHudDialogOk", "click eHudDialogCancel", "click eSpawnEventReward", "wait 1", "fall eventPrize");
			Assert.Equal(mHudDialogs.DialogId.eventGrantAWishRewardsCollect, cHudDialogs.currentDialogId);
			// the wish buttons call the dialog by message; a purse already at its cap takes no refill
			Assert.Equal(cData.GetRegenMax(), cMasterPrefs.Instance.Coins);
			game.Run("click cGrantAWish.RefillCoins");
			Assert.Equal(mHudDialogs.DialogId.eventGrantAWishRewardsCollect, cHudDialogs.currentDialogId);
			game.Run("click cGrantAWish.FillPrizeBar");
			// Filling the prize bar sets the dropper coins to the rate for the player's level and
			// closes the dialog.
			Assert.Equal(gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate, cMasterPrefs.Instance.PrizeDropperCoins);
			Assert.Equal(mHudDialogs.DialogId.none, cHudDialogs.currentDialogId);
		}
		using (var game = ReturnsTheNextDay(() => EventToday("CincoDeMayo"))) {
			game.Run("click eHudDialogOk", "click eHudDialogCancel", "click eSpawnEventReward", "wait 1", "fall eventPrize");
			Assert.Equal(mHudDialogs.DialogId.eventHiddenBoxAndPrizesCollect, cHudDialogs.currentDialogId);
			int stock = Stock();
			// The 4-second wait lets the box open before the gain is measured; the gain is one of
			// the four listed amounts.
			game.Run("click eGetHiddenBoxPrize", "wait 4");
			Assert.Contains(Stock() - stock, new[] { 100, 20, 10, 3 });
			Assert.Empty(Engine.Exceptions);
		}
	}

	// A player who last played yesterday: the welcome back owes a spin token.
	// (The first session is not disposed: that would delete the save folder the second runs on.)
	static GameSession ReturnsTheNextDay(Action calendar = null) => new GameSession(calendar: calendar).RestartAway(86400);

	/// <summary>
	/// The sum mixes currencies, so only a difference between two readings has meaning.
	/// </summary>
	static int Stock() => cMasterPrefs.Instance.Diamonds + cMasterPrefs.Instance.Coins + cMasterPrefs.Instance.Dollars + cMasterPrefs.Instance.SpinTokens + cMasterPrefs.Instance.InstantKarmaCount + cMasterPrefs.Instance.GoldBars;
}

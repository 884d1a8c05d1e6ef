// Stand-in for the game's Unity scenes, which no scene file gives us: for each Scenes value, the
// root objects that the code finds by name, with the project's components on them, the lengths
// of the arrays that the code indexes, and the inspector values it cannot run without.
// Everything else is a blank placeholder that the engine makes.
using System;
using System.Linq;
using UnityEngine;

public static class SceneBuilder {
	// The prefabs that the spawner clones: their field, the name that cSpawner.GetPrefab knows them
	// by, and their tag (the prize box is untagged: the collector takes it as any untagged object).
	static readonly string[,] templates = {
		{ "coinSmall", "Basic", "smallCoin" }, { "coin25", "coins_25", "coin25" }, { "coinTypeBonus", "Bonus", "bonusCoin" }, { "coinTypeXP", "XP", "xpCoin" },
		{ "coinTypeMagnet", "Magnet", "magnetCoin" }, { "coinTypeKarma", "Karma", "karmaCoin" }, { "coinTypeBlitz", "Blitz", "blitzCoin" },
		{ "coinTypeComet", "Comet", "cometCoin" }, { "coinTypeSidePortal", "Portal", "portalCoin" }, { "coinTypePrize", "Prize", "prizeCoin" },
		{ "coinTypePremium", "Premium", "premiumCoin" }, { "coinTypeJoker", "Jester", "jokerCoin" }, { "coinTypeBurnt", "Burnt", "burntCoin" },
		{ "spinToken", "SpinToken", "spinToken" }, { "potion", "potion", "potion" }, { "PrizeBox", "PrizeBox", "Untagged" }, { "prizeTrophy", "Trophy", "trophy" },
	};
	static readonly string[] prizeArrays = { "prizeOne", "prizeTwo", "prizeThree", "prizeFour", "prizeFive", "prizeSix", "prizeSeven", "prizeEight", "prizeNine", "prizeTen" };
	static readonly string[] prizeNames = { "1_candy", "2_puppy", "3_boomBox", "4_chocolates", "5_penguin", "6_clock", "7_panda", "8_car", "9_monkey", "10_jester" };

	public static void Register() {
		Engine.SceneNames = Enum.GetNames(typeof(Scenes));
		foreach (string p in prizeArrays) Engine.PlaceholderCounts["pInactiveReferences." + p] = 3;
		Engine.PlaceholderCounts["eventsRefs.referanceAtleses"] = 4;
		Engine.PlaceholderCounts["pSlotMachineReferences.reels"] = 3;
		Engine.PlaceholderCounts["HiddenBoxPrizeAnimation.prizeArray"] = 5;
		foreach (string p in new[] { "eggs", "brokenEggs", "prizeSprites", "prizeAmount", "prizes" }) Engine.PlaceholderCounts["pEventRefs." + p] = 3;
		Engine.PlaceholderCounts["pUIPrizeCabinetReferences.Vodooslots"] = 10;
		// The quest card prefab: twelve cells, each with its eight star rows of 1 to 8 stars.
		Engine.PlaceholderCounts["pQuestCardReferences.cellsList"] = 12;
		Engine.PlaceholderCounts["pQuestCellReferences.StarObjects"] = 8;
		for (int n = 1; n <= 8; n++) Engine.PlaceholderCounts["pQuestCellReferences.star" + n] = n;
		Engine.SceneBuilder = Build;
		// The store listener's prefab holds the listener that hands Google's store events to the shop.
		// (an asset never wakes, and AddComponent fills a placeholder's references itself)
		var listener = (GameObject)Resources.Load("MSGoogleIABEventListenerPrefab");
		listener.AddComponent<MSGoogleIABEventListener>();
	}

	static GameObject Obj(string name, Transform parent, params Type[] components) {
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static void Build(string scene) {
		switch (scene) {
		case "SceneLoading": {
			// The permanent UI and what hangs under it stay for the whole run.
			Transform perm = Obj("permanentUI", null, typeof(AppstateHelper)).transform;
			perm.GetComponent<AppstateHelper>().economyData = Resources.Load<TextAsset>("economy");
			CrashReportDialog(perm.GetComponent<AppstateHelper>());
			Obj("AudioReferences", null, typeof(pAudioReferences));
			Obj("GameServices", perm, typeof(cGameServiceGoogle));
			var events = Obj("EventsRefs", perm, typeof(eventsRefs)).GetComponent<eventsRefs>();
			// The event prizes are prefabs (assets): a root whose first child shows the prize and is
			// what the collector takes.
			events.eventTablePrizes = new GameObject[12];
			for (int i = 0; i < events.eventTablePrizes.Length; i++) {
				var prize = (GameObject)Resources.Load("EventPrize" + i);
				var body = (GameObject)Resources.Load("EventPrize" + i + "Body");
				body.name = "eventPrize"; body.tag = "EventPrefab";
				body.transform.SetParent(prize.transform, false);
				events.eventTablePrizes[i] = prize;
			}
			Obj("FBStateManager", perm, typeof(cFBStateManager));
			Transform ads = Obj("AdsManager", perm, typeof(cAdsManager)).transform;
			Obj("Ads", ads, typeof(cChartboost), typeof(cAdColony), typeof(cAppLovin), typeof(cUnityAds), typeof(cMicrosoftAds));
			break;
		}
		case "SceneJungle": {
			var common = Obj("UICommonReferences", null, typeof(pUICommonReferences)).GetComponent<pUICommonReferences>();
			Hud(common);
			var inactive = Obj("InactiveReferences", null, typeof(pInactiveReferences)).GetComponent<pInactiveReferences>();
			Engine.FillPlaceholders(inactive);
			for (int i = 0; i < templates.GetLength(0); i++) Template((GameObject)typeof(pInactiveReferences).GetField(templates[i, 0]).GetValue(inactive), templates[i, 1], templates[i, 2]);
			// The zombie warning, hidden until a crowded table shows it; a tap on it opens the zombie dialog.
			GameObject zombieWarning = inactive.zombieHelper.AddComponent<ZombieHelper>().zombieWarning;
			zombieWarning.AddComponent<eZombieWarningClicked>(); zombieWarning.SetActive(false);
			// The prize box lands, shakes (its animation), gives its prize and scales away (its tween
			// ends in TweenFinish); its first child holds the box's mesh collider.
			GameObject prizeBox = inactive.PrizeBox;
			prizeBox.AddComponent<Rigidbody>(); prizeBox.AddComponent<Animation>(); prizeBox.AddComponent<eGiftBoxAnimation>();
			var shrink = prizeBox.AddComponent<TweenScale>();
			shrink.enabled = false; shrink.eventReceiver = prizeBox; shrink.callWhenFinished = "TweenFinish";
			Obj("box", prizeBox.transform, typeof(MeshCollider));
			// Each prize template knows its prize (1 to 10) and colour, as the prefab does.
			for (int id = 1; id <= prizeArrays.Length; id++) {
				var prizes = (GameObject[])typeof(pInactiveReferences).GetField(prizeArrays[id - 1]).GetValue(inactive);
				for (int c = 0; c < prizes.Length; c++) {
					Template(prizes[c], prizeNames[id - 1] + "_" + (char)('a' + c), "prize");
					var state = prizes[c].GetComponent<pOriginalPrizeState>();
					state.id = id; state.color = c;
				}
			}
			var hudDialogs = Obj("UIHudDialogReferences", null, typeof(pUIHudDialogReferences)).GetComponent<pUIHudDialogReferences>();
			// The event's hidden box dialog, hidden until an event prize is banked: its box button,
			// and the prize flashing under the box.
			Engine.FillPlaceholders(hudDialogs);
			hudDialogs.HiddenBoxAndPrizesDlg.SetActive(false);
			var hiddenBox = hudDialogs.HiddenBoxAndPrizesDlg.AddComponent<cPrizeAndHiddenBoxDialogue>();
			hiddenBox.hiddenBoxPrize.SetActive(false);
			hiddenBox.hiddenBoxPrize.AddComponent<HiddenBoxPrizeAnimation>();
			Obj("boxButton", hudDialogs.HiddenBoxAndPrizesDlg.transform, typeof(eGetHiddenBoxPrize)).GetComponent<eGetHiddenBoxPrize>().controller = hiddenBox;
			HudDialogs(hudDialogs);
			Obj("FireworksReferences", null, typeof(pFireworksReferences));
			// The camera the taps come through: straight down on the table; NGUI's tap target.
			var camera = Obj("MainGameCamera", null, typeof(Camera)).GetComponent<Camera>();
			camera.tag = "MainCamera";
			Obj("UICamera", null, typeof(UICamera), typeof(cInput)).GetComponent<cInput>().inputCamera = camera;
			// The drop zone above the back of the table, on the layer that the tap ray looks for.
			var zone = Obj("DropZone", null, typeof(BoxCollider));
			zone.tag = "dropZone"; zone.layer = 10;
			var box = zone.GetComponent<BoxCollider>();
			box.center = new Vector3((gSimulation.dropMinX + gSimulation.dropMaxX) / 2, 0, (gSimulation.dropMinZ + gSimulation.dropMaxZ + gSimulation.dropZAllowedOffset + 1f) / 2);
			box.size = new Vector3(gSimulation.dropMaxX - gSimulation.dropMinX, 0.1f, gSimulation.dropMaxZ + gSimulation.dropZAllowedOffset + 1f - gSimulation.dropMinZ);
			// The collector at the front edge, where what falls off is banked.
			var collector = Obj("Collector", null, typeof(BoxCollider), typeof(eObjectCollected)).GetComponent<BoxCollider>();
			collector.isTrigger = true;
			collector.center = new Vector3(-2.85f, -1f, -6f); collector.size = new Vector3(6f, 1f, 1f);
			// The table top that what drops lands on (off the tap ray's layer).
			Obj("Table", null, typeof(eTableUpdate), typeof(eMainSceneHelper), typeof(BoxCollider));
			// The table's decorations: a wheel, lollipops and spirals that spin, balloons, the
			// conveyor belt, the door and the water.
			Engine.PlaceholderCounts["pWaterAnimationController.waterAnimations"] = 4;
			Obj("wheel", null, typeof(eRotate)).GetComponent<eRotate>().speed = 2;
			Obj("lollipop", null, typeof(eRotateLolliPops)).GetComponent<eRotateLolliPops>().speed = 30;
			Obj("spiral", null, typeof(eRotateTableSpirals)).GetComponent<eRotateTableSpirals>().speed = 30;
			Obj("balloon", null, typeof(moveBaloons));
			Obj("conveyor", null, typeof(MeshRenderer), typeof(eRotateConvayer));
			Obj("door", null, typeof(TweenRotation), typeof(eAnimateDoor));
			Obj("water", null, typeof(pWaterAnimationController));
			TournamentReward(common.tournamentLBRefs, hudDialogs.tournamentRewardDialog);
			break;
		}
		case "SceneShop": {
			Screen(scene, typeof(eShopSceneLoad), ("UIShopReferences", typeof(pUIShopReferences)));
			// The shop's cells: what each sells, its quantity and its price.
			var shop = GameObject.Find("UIShopReferences").GetComponent<pUIShopReferences>();
			shop.coinsTabs = Tabs(shop, eBuyShopItem.ItemTypes.coins, (300, 4.99f), (650, 9.99f), (1500, 19.99f), (4000, 49.99f));
			shop.bucksTabs = Tabs(shop, eBuyShopItem.ItemTypes.bucks, (30, 4.99f), (75, 9.99f), (200, 19.99f));
			shop.TokensTabs = Tabs(shop, eBuyShopItem.ItemTypes.tokens, (15, 4.99f), (35, 9.99f), (100, 19.99f));
			shop.potionsTabs = Tabs(shop, eBuyShopItem.ItemTypes.potions, (4, 1.99f), (15, 4.99f));
			shop.goldBarsTabs = Tabs(shop, eBuyShopItem.ItemTypes.GoldBars, (200, 4.99f), (500, 9.99f), (1200, 19.99f));
			break;
		}
		case "SceneCoinLab": Screen(scene, typeof(eCoinLabSceneLoaded), ("UICoinLabReferences", typeof(pUICoinLabReferences))); LabSlots(); break;
		case "ScenePrizes": Screen(scene, typeof(ePCSceneLoad), ("UIPrizeCabinetReferences", typeof(pUIPrizeCabinetReferences))); CabinetButtons(); break;
		case "SceneQuest": Screen(scene, typeof(eQuestSceneLoad), ("quest_references", typeof(pQuestReferences)), ("quest_dialogs_references", typeof(pQuestDialogReferences))); QuestCardPrefab(); break;
		case "ScenePlayerEditor": Screen(scene, typeof(eEditorSceneLoaded), ("UIPlayerEditorReferences", typeof(pUIPlayerEditorReferences))); break;
		case "SceneOptions": Screen(scene, typeof(eOptionSceneLoad), ("UIOptionReferences", typeof(pUIOptionReferences))); break;
		case "SceneSlot": Screen(scene, null, ("UISlotReferences", typeof(pSlotMachineReferences))); break;
		case "SceneWheel": {
			Screen(scene, null, ("UIGrandWheelReferences", typeof(pUIGrandWheelReferences)), ("UIGrandWheelReferences", typeof(pWheelSettings)));
			// A spin turns off the collider of the buy-tokens button's frame, its parent.
			var wheel = GameObject.Find("UIGrandWheelReferences").GetComponent<pUIGrandWheelReferences>();
			Engine.FillPlaceholders(wheel);
			wheel.btnBuyTokens.transform.SetParent(Obj("buyTokensFrame", wheel.transform, typeof(BoxCollider)).transform, false);
			// The dialogs that the wheel hides when it opens, and the buy-more-tokens dialog's close.
			wheel.defaultDeactivationList.AddRange(new[] { wheel.GetMoreDialog, wheel.dlg_shade, wheel.diamondDialog });
			Obj("btnClose", wheel.GetMoreDialog.transform, typeof(eGetMoreDlgClose));
			break;
		}
		case "SceneSpawner": SpawnerButtons(Obj(scene, null).transform); break;
		default: Obj(scene, null); break;
		}
	}

	// The table's HUD: what the game shows itself starts hidden, and the buttons that it shows and
	// hides carry their taps.
	static void Hud(pUICommonReferences common) {
		Engine.FillPlaceholders(common);
		var hud = common.uiMainHud.GetComponent<pUIMainHudReferences>();
		hud.defaultDeactivationList.AddRange(new[] { hud.flyingBox, hud.rateUsFairy });
		hud.flyingBox.AddComponent<eFlyingBoxClick>();
		hud.rateUsFairy.AddComponent<eRateUsFairyClicked>();
		hud.karmaBtn.AddComponent<eKarmaClicked>();
		hud.devBtnEditor.AddComponent<eEditorClick>();
		hud.devBtnSpawner.AddComponent<eSpawnerClick>();
		hud.eventPrizeBtn.AddComponent<eSpawnEventReward>();
		hud.eventOfferBtn.AddComponent<eBuyEventSaleOffer>();
	}

	// The HUD's dialogs that the game opens itself start hidden, each with the component whose
	// methods its buttons call by name (a button per method), or its button.
	static void HudDialogs(pUIHudDialogReferences dialogs) {
		foreach (GameObject d in new[] { dialogs.AdsConfirmationDlg, dialogs.PreRateUsDlg, dialogs.RateUsDlg, dialogs.GrantAWishEventRewardDlg, dialogs.BreakEggsEventRewardsDlg, dialogs.dlgNeedCoinsGroup, dialogs.changeUpcomingPrizeDlg })
			d.SetActive(false);
		dialogs.AdsConfirmationDlg.AddComponent<cAdsConfirmationDlg>();
		Obj("btnWatch", dialogs.AdsConfirmationDlg.transform, typeof(eShowAdsOnFairyClick));
		dialogs.PreRateUsDlg.AddComponent<ePreRateUs>();
		Buttons(dialogs.PreRateUsDlg, dialogs.PreRateUsDlg, "YesClicked", "CloseClicked");
		dialogs.RateUsDlg.AddComponent<eRateUs>();
		Buttons(dialogs.RateUsDlg, dialogs.RateUsDlg, "YesClicked", "NoClicked", "LaterClicked");
		dialogs.GrantAWishEventRewardDlg.AddComponent<cGrantAWish>();
		Buttons(dialogs.GrantAWishEventRewardDlg, dialogs.GrantAWishEventRewardDlg, "FillKarmaBar", "RefillCoins", "FillPrizeBar");
		// The eggs dialog's OK, which the game shows once two eggs are broken.
		dialogs.BreakEggsEventRewardsDlg.AddComponent<cBreakEggsDlg>();
		Wire(dialogs.BreakEggsEventRewardsDlg.AddComponent<pEventRefs>().OkBtn, dialogs.BreakEggsEventRewardsDlg, "HalloweenOkClicked");
		// The need-coins dialog shows one of its offers, each with its buttons.
		var needCoins = dialogs.dlgNeedCoinsGroup.AddComponent<cNeedMoreCoinsDailog>();
		dialogs.dlgNeedCoinsGroup.AddComponent<eNeedCoinDialog>();
		Buttons(needCoins.video_dlg, dialogs.dlgNeedCoinsGroup, "WatchVideo");
		Buttons(needCoins.wheel_dlg, dialogs.dlgNeedCoinsGroup, "VisitWheel");
		Buttons(needCoins.slot_dlg, dialogs.dlgNeedCoinsGroup, "VisitSlot");
		Buttons(needCoins.buy_Coins_dlg, dialogs.dlgNeedCoinsGroup, "buyCoins", "VisitShop");
		// The upcoming prize dialog: the top bar's swap for bucks (on the non-quest prize's widget),
		// the paid quest-prize buy (its enabled and disabled faces, in the paid button that the free
		// one replaces during the tutorial), the free one, the close, and the need-more dialog's buttons.
		GameObject upcoming = dialogs.changeUpcomingPrizeDlg;
		var prize = upcoming.AddComponent<cuUpcomingPrize>();
		prize.topNonQuestPrizeBuyBtn.transform.SetParent(prize.topNonQuestPrizeWidParent.transform, false);
		prize.buyBtnGoldBarE.transform.SetParent(prize.normalBtn.transform, false);
		prize.buyBtnGoldBarD.transform.SetParent(prize.normalBtn.transform, false);
		prize.notEnoughDlg.SetActive(false);
		Wire(prize.topNonQuestPrizeBuyBtn, upcoming, "ChangeBucksClicked");
		Wire(prize.buyBtnGoldBarE, upcoming, "ChangeToQuestPrizeClicked");
		Wire(prize.FreeBtn, upcoming, "ChangeToFreeQuestPrizeClicked");
		Buttons(upcoming, upcoming, "CloseClicked");
		Buttons(prize.notEnoughDlg, upcoming, "NeedMoreCloseClicked", "BuyMoreClicked");
	}

	// A button that sends its method to target by name (NGUI's UIButtonMessage) and takes taps
	// through its collider.
	static void Wire(GameObject button, GameObject target, string method) {
		var message = button.AddComponent<UIButtonMessage>();
		message.target = target; message.functionName = method;
		button.AddComponent<BoxCollider>();
	}

	// A button in parent for each method that it sends to target.
	static void Buttons(GameObject parent, GameObject target, params string[] methods) {
		foreach (string method in methods) Wire(Obj("btn" + method, parent.transform), target, method);
	}

	// The crash report dialog, hidden until the game shows it: the panel that holds its submit and
	// cancel buttons.
	static void CrashReportDialog(AppstateHelper app) {
		Engine.FillPlaceholders(app);
		app.crashReportDlg.SetActive(false);
		Obj("SubmitCrash", app.crashReportDlg.transform, typeof(eSubmitCrash));
		Obj("CancelCrash", app.crashReportDlg.transform, typeof(eCancelCrash));
	}

	// The tournament leaderboard's claim button, shown with the board, and the reward dialog,
	// hidden until the claim: its tier layouts (three tiers and the consolation) and its OK.
	static void TournamentReward(rTournamentLBUI board, GameObject dialog) {
		board.UI.SetActive(false);
		board.claimRewardBtn.transform.SetParent(board.UI.transform, false);
		board.claimRewardBtn.AddComponent<eClaimTournamentReward>();
		dialog.SetActive(false);
		var view = dialog.AddComponent<cTournamentRewardView>();
		GameObject[] layouts = { view.Tier1Layout, view.Tier2Layout, view.Tier3Layout, view.ConsolationLayout };
		for (int i = 0; i < layouts.Length; i++) layouts[i].AddComponent<cTierView>().tierView = (cTierView.TierView)i;
		Obj("btnOk", dialog.transform, typeof(eTournamentRewardOk));
	}

	// The debug spawner's buttons: one to pick each item that the spawner knows by name (the prize
	// box, which it drops itself, is not one), and one for each way to spawn it.
	static void SpawnerButtons(Transform screen) {
		var items = Enumerable.Range(0, templates.GetLength(0)).Select(i => templates[i, 1]).Where(i => i != "PrizeBox").Concat(prizeNames.SelectMany(p => new[] { p + "_a", p + "_b", p + "_c" }));
		foreach (string item in items) Obj("pick" + item, screen, typeof(eDevSpawnClick)).GetComponent<eDevSpawnClick>().item = item;
		foreach (eDevSpawnClick.Spawn spawn in new[] { eDevSpawnClick.Spawn.Random, eDevSpawnClick.Spawn.Edge, eDevSpawnClick.Spawn.Prize, eDevSpawnClick.Spawn.Reset })
			Obj(spawn + "Spawn", screen, typeof(eDevSpawnClick)).GetComponent<eDevSpawnClick>().spawn = spawn;
	}

	static pShopTabRef[] Tabs(pUIShopReferences shop, eBuyShopItem.ItemTypes type, params (int amount, float price)[] cells) {
		var tabs = new pShopTabRef[cells.Length];
		for (int i = 0; i < cells.Length; i++) {
			tabs[i] = Obj(type + "Cell" + i, shop.transform, typeof(pShopTabRef)).GetComponent<pShopTabRef>();
			tabs[i].price = cells[i].price;
			tabs[i].Qunatity = cells[i].amount;
			tabs[i].buyBtnValues = Obj("buyButton", tabs[i].transform, typeof(eBuyShopItem)).GetComponent<eBuyShopItem>();
			tabs[i].buyBtnValues.itemType = type;
			tabs[i].buyBtnValues.amount = cells[i].amount;
		}
		return tabs;
	}

	// The coin lab's cells (ten chips, ten karmas, four specials for ids 1, 2, 4, 5): ten level stars
	// and three recipe checks each, and the upgrade id on each cell's buttons.
	static void LabSlots() {
		Engine.PlaceholderCounts["pUICoinLabReferences.coin_slot_set"] = 10;
		Engine.PlaceholderCounts["pUICoinLabReferences.karma_slot_set"] = 10;
		Engine.PlaceholderCounts["pUICoinLabReferences.special_slot_set"] = 4;
		Engine.PlaceholderCounts["pSlotReferences.levelStars"] = 10;
		Engine.PlaceholderCounts["pSlotReferences.checks"] = 3;
		var refs = GameObject.Find("UICoinLabReferences").GetComponent<pUICoinLabReferences>();
		Engine.FillPlaceholders(refs);
		foreach (var set in new[] { refs.coin_slot_set, refs.karma_slot_set, refs.special_slot_set })
			for (int i = 0; i < set.Count; i++) {
				var slot = set[i].GetComponent<pSlotReferences>();
				int id = set == refs.special_slot_set && i >= 2 ? i + 2 : i + 1;
				slot.btnResearch.AddComponent<eResearchBtnClicked>();
				slot.btnInstant.AddComponent<eInstantUpgradeClicked>();
				slot.btnSpeedUp.AddComponent<eSpeedUpBtnClicked>();
				foreach (GameObject b in new[] { slot.btnResearch, slot.btnInstant, slot.btnSpeedUp }) b.AddComponent<pButtonIndex>().index = id;
			}
	}

	// The prize cabinet's sell buttons (prize, colour, jungle table) and the confirmation's yes button.
	static void CabinetButtons() {
		var refs = GameObject.Find("UIPrizeCabinetReferences").GetComponent<pUIPrizeCabinetReferences>();
		Engine.FillPlaceholders(refs);
		for (int i = 0; i < refs.Vodooslots.Length; i++) {
			var slot = refs.Vodooslots[i].GetComponent<pUIPrizeCabinetSlotReferences>();
			GameObject[] buttons = { slot.btnSellYellow, slot.btnSellBlue, slot.btnSellRed };
			for (int c = 0; c < 3; c++) {
				var sell = buttons[c].AddComponent<eSellPrizeBtn>();
				sell.prizeId = i + 1; sell.colorId = c; sell.tableId = 1;
			}
		}
		// The sell dialog and its blocker show when a sell button is tapped.
		refs.sellDialog.SetActive(false);
		refs.dialogBlocker.SetActive(false);
		Obj("btnYes", refs.sellDialog.transform, typeof(eDialogClick));
	}

	// The quest card prefab's cells, each with its tap (a placeholder gets it) and its 1-based cell id.
	static void QuestCardPrefab() {
		var cells = ((GameObject)Resources.Load("QuestCard")).GetComponent<cQuestCardBuilder>().questCellRefs.cellsList;
		for (int i = 0; i < cells.Count; i++)
			cells[i].GetComponent<eQuestCellClick>().cellId = i + 1;
		// The bucks dialog's OK, to the shop.
		var dialogs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		Engine.FillPlaceholders(dialogs);
		dialogs.bucksDialog.tag = "bucksDialog";
		// The other dialogs' buttons, each to where its dialog sends the player.
		dialogs.upgradeNowClickScript.transform.SetParent(dialogs.upgradesDialog.transform, false);
		dialogs.upgradeNowClickScript.type = eDialogPrizeClick.PrizeType.chip;
		var kinds = new[] { (dialogs.prizesDialog, eDialogPrizeClick.PrizeType.prize), (dialogs.diamondDialog, eDialogPrizeClick.PrizeType.Diamond), (dialogs.CoinDialog, eDialogPrizeClick.PrizeType.CoinScore),
			(dialogs.wheelDialog, eDialogPrizeClick.PrizeType.SpinWheel), (dialogs.slotDialog, eDialogPrizeClick.PrizeType.SpinSlot), (dialogs.PotionDialog, eDialogPrizeClick.PrizeType.Potion) };
		foreach (var (dialog, type) in kinds) Obj("btnGo", dialog.transform, typeof(eDialogPrizeClick)).GetComponent<eDialogPrizeClick>().type = type;
		Obj("btnOk", dialogs.bucksDialog.transform, typeof(eQuestDialogOkClick)).GetComponent<eQuestDialogOkClick>().shopCameraSnap = ShopCameraSnapTabs.snapBucks;
		// The prizes and upgrades dialogs' key buy: an OK under a holder tagged keysDialog.
		foreach (GameObject dialog in new[] { dialogs.prizesDialog, dialogs.upgradesDialog })
			Obj("btnOk", Obj("keys", dialog.transform).transform, typeof(eQuestDialogOkClick)).transform.parent.tag = "keysDialog";
	}

	static void Template(GameObject template, string name, string tag) {
		template.name = name; template.tag = tag;
		Engine.MakePrefab(template);
	}

	// A screen's scene: one root named after the scene, with the component that opens the screen
	// and the screen's reference holders beneath it.
	static void Screen(string scene, Type opener, params (string name, Type type)[] refs) {
		Transform root = Obj(scene, null).transform;
		foreach (var r in refs) {
			Transform holder = root.Find(r.name);
			if (holder == null) Obj(r.name, root, r.type); else holder.gameObject.AddComponent(r.type);
		}
		if (opener != null) root.gameObject.AddComponent(opener);
	}
}

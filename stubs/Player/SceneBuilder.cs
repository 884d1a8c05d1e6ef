// Stand-in for the game's Unity scenes, which no scene file gives us: for each Scenes value, the
// root objects that the code finds by name, with the project's components on them, the lengths
// of the arrays that the code indexes, and the inspector values it cannot run without.
// Everything else is a blank placeholder that the engine makes.
using System;
using UnityEngine;

public static class SceneBuilder {
	// The prefabs that the spawner clones, with their tags.
	static readonly string[,] templateTags = {
		{ "coinSmall", "smallCoin" }, { "coin25", "coin25" }, { "coinTypeBonus", "bonusCoin" }, { "coinTypeXP", "xpCoin" },
		{ "coinTypeMagnet", "magnetCoin" }, { "coinTypeKarma", "karmaCoin" }, { "coinTypeBlitz", "blitzCoin" },
		{ "coinTypeComet", "cometCoin" }, { "coinTypeSidePortal", "portalCoin" }, { "coinTypePrize", "prizeCoin" },
		{ "coinTypePremium", "premiumCoin" }, { "coinTypeJoker", "jokerCoin" }, { "coinTypeBurnt", "burntCoin" },
		{ "spinToken", "spinToken" }, { "potion", "potion" }, { "PrizeBox", "prize" }, { "prizeTrophy", "trophy" },
	};
	static readonly string[] prizeArrays = { "prizeOne", "prizeTwo", "prizeThree", "prizeFour", "prizeFive", "prizeSix", "prizeSeven", "prizeEight", "prizeNine", "prizeTen" };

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
			Obj("UICommonReferences", null, typeof(pUICommonReferences));
			var inactive = Obj("InactiveReferences", null, typeof(pInactiveReferences)).GetComponent<pInactiveReferences>();
			Engine.FillPlaceholders(inactive);
			for (int i = 0; i < templateTags.GetLength(0); i++) Template((GameObject)typeof(pInactiveReferences).GetField(templateTags[i, 0]).GetValue(inactive), templateTags[i, 1]);
			// Each prize template knows its prize (1 to 10) and colour, as the prefab does.
			for (int id = 1; id <= prizeArrays.Length; id++) {
				var prizes = (GameObject[])typeof(pInactiveReferences).GetField(prizeArrays[id - 1]).GetValue(inactive);
				for (int c = 0; c < prizes.Length; c++) {
					Template(prizes[c], "prize");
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
			Obj("Table", null, typeof(eTableUpdate), typeof(eMainSceneHelper));
			TournamentReward();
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
		// The dev spawner screen's button, set to the item and the spawn that it makes.
		case "SceneSpawner": Obj("spawnButton", Obj(scene, null).transform, typeof(eDevSpawnClick)); break;
		default: Obj(scene, null); break;
		}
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
	static void TournamentReward() {
		var common = GameObject.Find("UICommonReferences").GetComponent<pUICommonReferences>();
		Engine.FillPlaceholders(common);
		rTournamentLBUI board = common.tournamentLBRefs;
		board.UI.SetActive(false);
		board.claimRewardBtn.transform.SetParent(board.UI.transform, false);
		board.claimRewardBtn.AddComponent<eClaimTournamentReward>();
		GameObject dialog = GameObject.Find("UIHudDialogReferences").GetComponent<pUIHudDialogReferences>().tournamentRewardDialog;
		dialog.SetActive(false);
		var view = dialog.AddComponent<cTournamentRewardView>();
		GameObject[] layouts = { view.Tier1Layout, view.Tier2Layout, view.Tier3Layout, view.ConsolationLayout };
		for (int i = 0; i < layouts.Length; i++) layouts[i].AddComponent<cTierView>().tierView = (cTierView.TierView)i;
		Obj("btnOk", dialog.transform, typeof(eTournamentRewardOk));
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
		Obj("btnOk", dialogs.bucksDialog.transform, typeof(eQuestDialogOkClick)).GetComponent<eQuestDialogOkClick>().shopCameraSnap = ShopCameraSnapTabs.snapBucks;
	}

	static void Template(GameObject template, string tag) {
		template.tag = tag;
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

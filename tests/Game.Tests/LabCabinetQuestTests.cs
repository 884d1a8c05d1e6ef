using System;
using UnityEngine;
using Xunit;

public class LabCabinetQuestTests {
	const int Jungle = 1;

	static pSlotReferences Slot(System.Collections.Generic.List<GameObject> set, int index) => set[index].GetComponent<pSlotReferences>();

	// Cards before `card` complete, and its first `cells` cells unlocked.
	static void ReachQuestCell(int card, int cells) {
		for (int id = 1; id < card; id++)
			for (int i = 0; i < gEconomy.questCardsList[id].questCells; i++) cQuestData.UnlockQuestCell(id, i);
		for (int i = 0; i < cells; i++) cQuestData.UnlockQuestCell(card, i);
	}

	static void BackdateResearch(UpgradeType type, int id, float seconds) {
		cUpgradesData.GetUpgrade(type, id).researchStartTime = DateTime.Now.AddSeconds(-seconds).ToBinary();
	}

	[Fact]
	public void CoinLabResearchesWithPrizesAndUpgradesWithBucks() {
		using var game = new GameSession();
		mRecipe recipe = cData.GetRecipeForUpgrade(UpgradeType.Chip, 1, 1);
		cPrizeData.AddPrize(Jungle, recipe.prize1, 0);
		cPrizeData.AddPrize(Jungle, recipe.prize2, 1);
		cPrizeData.AddPrize(Jungle, recipe.prize3, 2);
		game.Run("click eLabClick");
		Assert.Equal(cUI.UI.coinLab, cUI.activeId);

		// Research takes the recipe; the countdown shows; the level rises once the time is up.
		game.Run("click eResearchBtnClicked");
		Assert.Equal(0, cPrizeData.GetAllPrizesCount(Jungle));
		Assert.Equal(1, cUpgradesData.GetUpgradeState(UpgradeType.Chip, 1));
		Assert.True(Slot(cCoinLab.refs.coin_slot_set, 0).lblTime.gameObject.activeInHierarchy);
		BackdateResearch(UpgradeType.Chip, 1, gEconomy.researchSpeedups[2].researchTime);
		game.Run("wait 2");
		Assert.Equal(2, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1));
		Assert.Equal(0, cUpgradesData.GetUpgradeState(UpgradeType.Chip, 1));
		Assert.Equal("Level 2", Slot(cCoinLab.refs.coin_slot_set, 0).lblLevel.text);

		// The three tabs.
		game.Run("click eKarmaUpgradesClicked");
		Assert.True(cCoinLab.refs.tab_karma.activeSelf);
		Assert.False(cCoinLab.refs.coin_slot_set[0].activeSelf);
		game.Run("click eSpecialUpgradesClicked");
		Assert.True(cCoinLab.refs.tab_special.activeSelf);
		game.Run("click eCoinUpgradesClicked");
		Assert.True(cCoinLab.refs.tab_coins.activeSelf);

		// A running research sped up for bucks, then an instant upgrade.
		recipe = cData.GetRecipeForUpgrade(UpgradeType.Chip, 1, 2);
		for (int i = 0; i < recipe.prize1Count; i++) cPrizeData.AddPrize(Jungle, recipe.prize1, 0);
		for (int i = 0; i < recipe.prize2Count; i++) cPrizeData.AddPrize(Jungle, recipe.prize2, 1);
		for (int i = 0; i < recipe.prize3Count; i++) cPrizeData.AddPrize(Jungle, recipe.prize3, 2);
		cMasterPrefs.Instance.Dollars = 100;
		game.Run("click eResearchBtnClicked", "click eSpeedUpBtnClicked");
		Assert.Equal(3, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1));
		Assert.Equal(100 - gEconomy.researchSpeedups[3].dollars, cMasterPrefs.Instance.Dollars);
		int dollars = cMasterPrefs.Instance.Dollars;
		game.Run("click eInstantUpgradeClicked");
		Assert.Equal(4, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1));
		Assert.Equal(dollars - gEconomy.researchSpeedups[4].instantCost, cMasterPrefs.Instance.Dollars);

		// The info dialog opens and closes.
		game.Run("click eInfoClick sloteId=3");
		Assert.True(cCoinLab.refs.infoDialog.activeSelf);
		Assert.StartsWith("A Blitz Chip", cCoinLab.refs.infoText.GetComponent<UILabel>().text);

		// Short of bucks: the need-bucks dialog, nothing spent; it closes.
		cMasterPrefs.Instance.Dollars = 0;
		game.Run("click eInstantUpgradeClicked");
		Assert.True(cCoinLab.refs.dlgNeedDollars.activeSelf);
		Assert.Equal(4, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1));
		game.Run("click eNeedDollarsCloseDlg");
		Assert.False(cCoinLab.refs.dlgNeedDollars.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ResearchEndsWithTheLabShutAndOnSpecialIdFiveAndTheKarmaBannerFocusesItsCell() {
		using var game = new GameSession();
		// Research runs on with the lab shut.
		cUpgradesData.StartUpgradeResearch(UpgradeType.Chip, 2);
		BackdateResearch(UpgradeType.Chip, 2, gEconomy.researchSpeedups[2].researchTime);
		game.Run("wait 2");
		Assert.Equal(2, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2));

		// Special cells hold ids 1, 2, 4, 5: research on id 5 must end too.
		cUpgradesData.StartUpgradeResearch(UpgradeType.Special, 5);
		BackdateResearch(UpgradeType.Special, 5, gEconomy.researchSpeedups[2].researchTime);
		game.Run("click eLabClick", "click eSpecialUpgradesClicked", "wait 2");
		Assert.Equal(2, cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 5));
		Assert.Equal("Level 2", Slot(cCoinLab.refs.special_slot_set, 3).lblLevel.text);
		game.Run("click eLabCloseClick");

		// The banner's karma focus (0-based id; 5 is the first cell): id 6 is the second cell.
		cMainMenu.tabToOpen = UpgradeType.Karma;
		cMainMenu.idToFocus = 6;
		game.Run("click eLabClick isBanner=true");
		Assert.Equal(-248f, cCoinLab.refs.draggable_camera.GetComponent<Camera>().transform.localPosition.y);
		Assert.True(cCoinLab.refs.tab_karma.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PrizeCabinetCountsAndSellsWithAConfirmationForTheQuestsPrizes() {
		using var game = new GameSession();
		// Quest card 1 asks for a yellow prize 2; the blue one is not needed.
		cPrizeData.AddPrize(Jungle, 2, 0);
		cPrizeData.AddPrize(Jungle, 2, 0);
		cPrizeData.AddPrize(Jungle, 2, 1);
		string screen = game.Run("click ePrizeCabinetClick", "screen");
		// the sell dialog shows only once a sell button is tapped
		Assert.False(cPrizeCabinet.pcRefs.sellDialog.activeSelf || cPrizeCabinet.pcRefs.dialogBlocker.activeSelf);
		game.Run("click eDialogClick");
		Assert.Contains("Vodooslots1/countYellow: x 2", screen);
		Assert.Contains("Vodooslots1/countBlue: x 1", screen);
		// a prize not held can't be sold: its button's collider is off
		Assert.False(cPrizeCabinet.pcRefs.Vodooslots[1].GetComponent<pUIPrizeCabinetSlotReferences>().btnSellRed.GetComponent<BoxCollider>().enabled);
		mPrizeValues price = gEconomy.prizeValuesJungle["2"];
		int coins = cMasterPrefs.Instance.Coins, dollars = cMasterPrefs.Instance.Dollars;

		game.Run("click eSellPrizeBtn prizeId=2 colorId=1 tableId=1", "wait 1");
		Assert.Equal(0, cPrizeData.GetCountForPrizeWithColor(Jungle, 2, 1));
		Assert.Equal(coins + price.Coins, cMasterPrefs.Instance.Coins);
		Assert.Equal(dollars + price.Bucks, cMasterPrefs.Instance.Dollars);
		Assert.Equal((coins + price.Coins).ToString(), cPrizeCabinet.pcRefs.coinsLabel.text);

		game.Run("click eSellPrizeBtn prizeId=2 colorId=0 tableId=1");
		Assert.True(cPrizeCabinet.pcRefs.sellDialog.activeSelf);
		Assert.Equal(2, cPrizeData.GetCountForPrizeWithColor(Jungle, 2, 0));
		game.Run("click eDialogClick", "wait 1");
		Assert.False(cPrizeCabinet.pcRefs.sellDialog.activeSelf);
		Assert.Equal(1, cPrizeData.GetCountForPrizeWithColor(Jungle, 2, 0));
		Assert.Equal(coins + 2 * price.Coins, cMasterPrefs.Instance.Coins);
		Assert.Equal("x 1", cPrizeCabinet.pcRefs.Vodooslots[1].GetComponent<pUIPrizeCabinetSlotReferences>().countYellow.text);

		// The scroll buttons, which the scene builder doesn't give (the jungle's page is on the right):
		// a scroll to the left reversed midway leaves the left button tappable again.
		var buttons = new ePrizeCabinateScroll[2];
		GameObject scroll = null;
		Engine.Build(() => {
			scroll = new GameObject("scroll", typeof(TweenPosition));
			var bgs = new GameObject("bgs", typeof(TweenPosition));
			scroll.GetComponent<TweenPosition>().enabled = bgs.GetComponent<TweenPosition>().enabled = false;
			for (int i = 0; i < 2; i++) {
				buttons[i] = new GameObject("scroll" + i, typeof(BoxCollider), typeof(UIImageButton), typeof(UISprite)).AddComponent<ePrizeCabinateScroll>();
				(buttons[i].Direction, buttons[i].horizontalScroll, buttons[i].horizontalScrollBgs) = ((ScrollDirectiion)i, scroll, bgs);
			}
			foreach (var b in buttons) (b.leftButton, b.rightButton) = (buttons[0].gameObject, buttons[1].gameObject);
			// the close button's sprite and its child's, which a scroll sets to the page's table
			for (int i = 0; i < 2; i++) new GameObject("sprite", typeof(UISprite)).transform.SetParent(cPrizeCabinet.pcRefs.closeBtn.transform, false);
		});
		game.Run("wait 0.1", "click ePrizeCabinateScroll Direction=Left", "click ePrizeCabinateScroll Direction=Right", "wait 1");
		Assert.Equal(-730f, scroll.transform.localPosition.x);
		game.Run("click ePrizeCabinateScroll Direction=Left", "wait 1");
		Assert.Equal(0f, scroll.transform.localPosition.x);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void QuestCardRevealsCellsWhosePrizesAreOnHandAndCompletesWithItsReward() {
		using var game = new GameSession();
		// Card 1: a yellow prize 2, a blue prize 3 and 10 gold bars.
		mQuestCard card = gEconomy.questCardsList[1];
		game.Run("click eQuestClicked", "click eQuestIslandClick QuestID=1");
		Assert.Equal(cUI.UI.questCard, cUI.activeId);
		Assert.Equal("BRAIN ATTACK [ 1/10 ]", cQuestCard.questCard.GetComponent<cQuestCardBuilder>().headerLbl.text);

		cPrizeData.AddPrize(Jungle, card.cellsList[0].prizeId, card.cellsList[0].prizeColor);
		game.Run("click eQuestCellClick", "wait 2.5");
		Assert.False(cQuestData.IsQuestCellLocked(1, 0));
		Assert.Equal(0, cPrizeData.GetAllPrizesCount(Jungle));
		Assert.Equal("completed", cQuestCard.refs.cellsList[0].GetComponent<pQuestCellReferences>().CompeltedImage.spriteName);

		// On the ocean table (which the player can't reach here) the prize cells show, count and spend the ocean's prizes.
		cMasterPrefs.Instance.TableId = gConstants.cOceanTableId;
		cPrizeData.AddPrize(gConstants.cOceanTableId, card.cellsList[1].prizeId, card.cellsList[1].prizeColor);
		game.Run("click eQuestCardCloseClick", "click eQuestIslandClick QuestID=1");
		pQuestCellReferences cell = cQuestCard.refs.cellsList[1].GetComponent<pQuestCellReferences>();
		Assert.Equal(("prize_3_1", "1/1", 0), (cell.prizeImage.spriteName, cell.costLabel.text, cQuestCard.cardsTableId));
		game.Run("click eQuestCellClick", "wait 2.5");
		Assert.False(cQuestData.IsQuestCellLocked(1, 1));
		Assert.Equal(0, cPrizeData.GetAllPrizesCount(gConstants.cOceanTableId));
		cMasterPrefs.Instance.TableId = Jungle;

		// The last cell: the card completes with fireworks and sets the table's karma.
		cMasterPrefs.Instance.GoldBars = card.cellsList[2].quantity;
		game.Run("click eQuestCellClick");
		Assert.True(cQuestData.IsQuestCardRevealed(1));
		Assert.Equal(0, cMasterPrefs.Instance.GoldBars);
		Assert.True(cQuestCard.questRefs.miniFireWorks.activeSelf);
		Assert.True(cFireworks.isQuestFireWork);
		Assert.Equal(6, cTableCurrentKarmas.GetKarmaTypeForCurrentTable());
		Assert.True(PlayerPrefs.HasKey("kKarmaType_1"));
		game.Run("wait 2.5");

		// The event dialog's karma prize: cards 11 and 21 put karma 6 to 8 in range, and the one closest to
		// its recipe (by its own id) gives the prize it lacks: karma 8 (1/0, 4/1, 7/2) lacks only 7/2.
		ReachQuestCell(22, 0);
		var dialogue = cHudDialogs.refs.HiddenBoxAndPrizesDlg.GetComponent<cPrizeAndHiddenBoxDialogue>();
		cPrizeData.AddPrize(Jungle, 1, 0);
		cPrizeData.AddPrize(Jungle, 4, 1);
		Assert.Equal(new[] { 7, 2 }, dialogue.GetMostRequiredPrizeFromUpgradeId(UpgradeType.Karma));
		// Karma 6 (9/0, 2/1, 5/2) lacks only 5/2 too, whatever surplus of 9/0 is held, and comes first.
		for (int i = 0; i < 3; i++) cPrizeData.AddPrize(Jungle, 9, 0);
		cPrizeData.AddPrize(Jungle, 2, 1);
		Assert.Equal(new[] { 5, 2 }, dialogue.GetMostRequiredPrizeFromUpgradeId(UpgradeType.Karma));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ACompletedQuestCardPaysTheRewardItShowsOnce() {
		using var game = new GameSession(development: true);
		// Prizes and gold bars from the debug editor. Card 1 pays a spin token, card 3 130 coins.
		game.Run("click eEditorClick", "click ePrizeMaxOut", "click ePlusBonus count=100", "click eCloseClicked");
		int tokens = cMasterPrefs.Instance.SpinTokens;
		game.Run("click eQuestClicked", "click eQuestIslandClick QuestID=1");
		for (int i = 0; i < 3; i++) game.Run("click eQuestCellClick", "wait 2.5");
		Assert.True(cQuestData.IsQuestCardRevealed(1));
		Assert.Equal(tokens + 1, cMasterPrefs.Instance.SpinTokens);
		ReachQuestCell(3, 2);
		int coins = cMasterPrefs.Instance.Coins;
		game.Run("click eQuestCardCloseClick", "click eQuestIslandClick QuestID=3", "click eQuestCellClick", "wait 2.5");
		Assert.True(cQuestData.IsQuestCardRevealed(3));
		Assert.Equal(coins + 130, cMasterPrefs.Instance.Coins);
		Assert.Equal(tokens + 1, cMasterPrefs.Instance.SpinTokens);
		// Card 10 shows a power-up and card 11 the diamond unlock, no reward: neither pays its token or potion.
		int potions = cMasterPrefs.Instance.InstantKarmaCount;
		foreach (int id in new[] { 10, 11 }) {
			ReachQuestCell(id, gEconomy.questCardsList[id].questCells - 1);
			game.Run("click eQuestCardCloseClick", "click eQuestIslandClick QuestID=" + id, "click eQuestCellClick", "wait 2.5");
			Assert.True(cQuestData.IsQuestCardRevealed(id));
		}
		Assert.Equal((tokens + 1, potions), (cMasterPrefs.Instance.SpinTokens, cMasterPrefs.Instance.InstantKarmaCount));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void LockedCardsStayShutAndTheBucksAndBronzeKeyPathsGoWhereTheySay() {
		using var game = new GameSession();
		game.Run("click eQuestClicked", "click eQuestIslandClick QuestID=5");
		Assert.Equal(cUI.UI.quest, cUI.activeId);
		Assert.True(UnityEngine.Object.FindObjectOfType<eQuestIslandClick>().QuestLocked.gameObject.activeSelf);
		game.Run("click eQuestCloseClick");

		// Card 15's fifth cell wants 8 bucks: its dialog's OK goes to the shop's bucks, and back.
		ReachQuestCell(15, 4);
		cMasterPrefs.Instance.Dollars = 0;
		game.Run("click eQuestClicked", "click eQuestIslandClick QuestID=15", "click eQuestCellClick", "wait 0.5");
		Assert.True(cQuestCard.dlgRefs.bucksDialog.activeSelf);
		game.Run("click eQuestDialogOkClick", "wait 0.5");
		Assert.Equal(cUI.UI.shop, cUI.activeId);
		game.Run("click eShopCloseClicked", "wait 0.5");
		Assert.Equal(cUI.UI.questCard, cUI.activeId);
		Assert.Equal(15, gSimulation.currentTier);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ABronzeKeyBoughtAfterTheCardClosedLeavesTheNextRevealPaid() {
		using var game = new GameSession();
		// Card 29's last cell wants a coin score: its dialog sells a bronze key, paid here.
		ReachQuestCell(29, 6);
		game.Run("click eQuestClicked", "click eQuestIslandClick QuestID=29", "click eQuestCellClick", "wait 0.5");
		Assert.True(cQuestCard.dlgRefs.CoinDialog.activeSelf);
		GoogleIAB.TestPurchasesPaid = true;
		game.Run("click eDialogPrizeClick type=CoinScore", "wait 1");
		Assert.True(cQuestData.IsQuestCardRevealed(29));
		Assert.Equal(cUI.UI.questCard, cUI.activeId);

		// The next card's first cell takes its prizes again.
		mQuestCell cell = gEconomy.questCardsList[30].cellsList[0];
		for (int i = 0; i < cell.quantity; i++) cPrizeData.AddPrize(Jungle, cell.prizeId, cell.prizeColor);
		game.Run("click eQuestCardCloseClick", "click eQuestIslandClick QuestID=30", "click eQuestCellClick", "wait 2.5");
		Assert.False(cQuestData.IsQuestCellLocked(30, 0));
		Assert.Equal(0, cPrizeData.GetAllPrizesCount(Jungle));

		// Short of the next cell's prizes, the prizes dialog's key OK buys that cell with a bronze key.
		game.Run("click eQuestCellClick", "wait 0.5");
		Assert.True(cQuestCard.dlgRefs.prizesDialog.activeSelf);
		game.Run("click eQuestDialogOkClick shopCameraSnap=none", "wait 1");
		Assert.False(cQuestData.IsQuestCellLocked(30, 1));
		Assert.Equal(cUI.UI.questCard, cUI.activeId);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TutorialStepsAdvanceAsANewPlayerTapsBanksAndLevelsUp() {
		using var game = new GameSession();
		Assert.True(cHud.refs.tapHere.activeSelf);
		Assert.True(cHud.refs.tutorialArrowMenu.activeSelf);
		Assert.True(cHud.refs.tutorialArrowKarma.activeSelf);
		game.Run("tap -3 -2");
		Assert.False(cTutorialData.ShouldShowTutorial(TutorialSteps.tStepTapHere));
		Assert.False(cHud.refs.tapHere.activeSelf);

		// Banking coins gives XP, and the level-up dialog opens.
		for (int i = 0; i < 12; i++) game.Run("tap -3 -2", "fall Basic(Clone)(Clone)");
		Assert.Equal(2, cMasterPrefs.Instance.Level);
		Assert.Equal(mHudDialogs.DialogId.levelUp, cHudDialogs.currentDialogId);
		game.Run("click eHudDialogOk", "click eHudDialogCancel", "click eHudDialogCancel");
		Assert.Equal(mHudDialogs.DialogId.none, cHudDialogs.currentDialogId);

		// The prize swap is free once; the menu and the potion dialog each end their step.
		game.Run("click eChangePrize");
		Assert.True(cHudDialogs.refs.changeUpcomingPrizeDlg.GetComponent<cuUpcomingPrize>().FreeBtn.activeSelf);
		game.Run("click cuUpcomingPrize.ChangeToFreeQuestPrizeClicked", "click cuUpcomingPrize.CloseClicked");
		Assert.False(cTutorialData.ShouldShowTutorial(TutorialSteps.tStepUpcomingPrizeChange));
		Assert.True(cTutorialData.ShouldShowTutorial(TutorialSteps.tStepMainMenu));
		game.Run("click eMenuClick");
		Assert.False(cTutorialData.ShouldShowTutorial(TutorialSteps.tStepMainMenu));
		Assert.False(cHud.refs.tutorialArrowMenu.activeSelf);
		// The potion's arrow still shows after a restart, until the potion dialog ends its step.
		game.Run("quit");
		using var again = game.Restart();
		Assert.False(cHud.refs.tutorialArrowMenu.activeSelf);
		Assert.True(cHud.refs.tutorialArrowKarma.activeSelf);
		again.Run("click eHudInstantKarmaClick");
		Assert.False(cTutorialData.ShouldShowTutorial(TutorialSteps.tStepKarmaPortion));
		Assert.False(cHud.refs.tutorialArrowKarma.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}

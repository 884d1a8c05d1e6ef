using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LabCabinetQuestTests {
	const int Jungle = 1;

	static pSlotReferences Slot(System.Collections.Generic.List<GameObject> set, int index) => set[index].GetComponent<pSlotReferences>();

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
	public void SpecialIdFiveFinishesItsResearchAndTheKarmaBannerFocusesItsCell() {
		using var game = new GameSession();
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
		Assert.Contains("Vodooslots1/countYellow: x 2", screen);
		Assert.Contains("Vodooslots1/countBlue: x 1", screen);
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
		Assert.Empty(Engine.Exceptions);
	}
}

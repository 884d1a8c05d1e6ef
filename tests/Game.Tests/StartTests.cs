using System.Linq;
using Xunit;

public class StartTests {
	[Fact]
	public void StartLoadsTheTableSceneAndTheHudOfANewPlayer() {
		using var game = new GameSession();
		string screen = game.Run("screen");
		Assert.Equal("SceneJungle", UnityEngine.Application.loadedLevelName);
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		Assert.Contains("uiMainHud/coinText: " + gEconomy.generalSettings.defaultCoins, screen);
		Assert.Contains("uiMainHud/levelText: 1", screen);
		Assert.Equal(gEconomy.generalSettings.defaultDollars, cMasterPrefs.Instance.Dollars);
		Assert.Empty(UnityEngine.Engine.Exceptions);
	}

	[Fact]
	public void ATapReachesOnlyWhatTheGameShows() {
		using var game = new GameSession();
		// the debug buttons are a development build's
		Assert.Contains("not shown: eEditorClick", game.Run("click eEditorClick"));
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		// a new player holds no prize: the cabinet's sell button takes no tap
		int coins = cMasterPrefs.Instance.Coins;
		string sell = game.Run("click eHudDialogOk", "click eHudDialogCancel", "click ePrizeCabinetClick", "wait 1", "click eSellPrizeBtn prizeId=2 colorId=1 tableId=1");
		Assert.Equal(cUI.UI.prizeCabinet, cUI.activeId);
		Assert.Contains("not shown: eSellPrizeBtn", sell);
		Assert.Equal(coins, cMasterPrefs.Instance.Coins);
		Assert.Empty(UnityEngine.Engine.Exceptions);
	}

	[Fact]
	public void EachStartDrawsAnewAndTheDeviceKeepsItsIdForItsDataFolder() {
		using var first = new GameSession();
		string id = cAdsManager.kSuperSonicUserID;
		float draw = UnityEngine.Random.value;
		using var second = first.Restart();
		Assert.Equal(id, cAdsManager.kSuperSonicUserID);
		Assert.NotEqual(draw, UnityEngine.Random.value);
		using var other = new GameSession();
		Assert.NotEqual(id, cAdsManager.kSuperSonicUserID);
	}
}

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
	public void CoinsLeftAtQuitComeBackOnTheNextStart() {
		using var first = new GameSession();
		first.Run("tap -3 -2", "tap -3 -2", "quit");
		int left = cMasterPrefs.Instance.Coins;
		Assert.Equal(gEconomy.generalSettings.defaultCoins - 2, left);
		using var second = first.Restart();
		Assert.Contains("uiMainHud/coinText: " + left, second.Run("screen"));
	}
}

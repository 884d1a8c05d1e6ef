/*
 * Starts a new game session and checks a new player's first state: jungle scene, main menu,
 * default coins and dollars, level 1, hidden debug buttons and no exceptions.
 */
using Xunit;

public class StartTests {
	[Fact]
	public void StartLoadsTheTableSceneAndTheHudOfANewPlayer() {
		using var game = new GameSession();
		// The dumped screen text is matched below by "path: value" lines, such as the HUD coin
		// text.
		string screen = game.Run("screen");
		Assert.Equal("SceneJungle", UnityEngine.Application.loadedLevelName);
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		Assert.Contains("uiMainHud/coinText: " + gEconomy.generalSettings.defaultCoins, screen);
		Assert.Contains("uiMainHud/levelText: 1", screen);
		Assert.Equal(gEconomy.generalSettings.defaultDollars, cMasterPrefs.Instance.Dollars);
		// the debug buttons are a development build's
		Assert.False(cHud.refs.devBtnEditor.activeSelf || cHud.refs.devBtnSpawner.activeSelf);
		Assert.Empty(UnityEngine.Engine.Exceptions);
	}
}

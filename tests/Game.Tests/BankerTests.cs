using Xunit;

public class BankerTests {
	[Fact]
	public void ATappedCoinThatFallsIsBankedByTheEconomy() {
		using var game = new GameSession();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		int coins = prefs.Coins, xp = prefs.XP;
		game.Run("tap -3 -2");
		Assert.Equal((coins - 1, 1), (prefs.Coins, prefs.PrizeDropperCoins));
		string screen = game.Run("fall Basic(Clone)(Clone)", "screen");
		Assert.Equal((coins, 1, xp + gEconomy.generalSettings.coinsToXP), (prefs.Coins, prefs.CoinScore, prefs.XP));
		Assert.Equal(1f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		Assert.Contains("uiMainHud/coinText: " + coins, screen);
		Assert.Empty(UnityEngine.Engine.Exceptions);
	}

	[Fact]
	public void BankedXpLevelsUpOneLevelAtATimeBehindTheDialog() {
		using var game = new GameSession();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		prefs.XP = gEconomy.levels[3].exp - 1;
		string screen = game.Run("fall smallCoin", "screen");
		Assert.Equal(2, prefs.Level);
		Assert.Equal(mHudDialogs.DialogId.levelUp, cHudDialogs.currentDialogId);
		Assert.Contains("uiMainHud/levelText: 2", screen);
		// while the dialog is up, XP counts but levels wait
		game.Run("fall smallCoin");
		Assert.Equal((2, gEconomy.levels[3].exp + 1), (prefs.Level, prefs.XP));
		game.Run("click eHudDialogOk", "fall smallCoin");
		Assert.Equal(3, prefs.Level);
		Assert.Equal(2f / (gEconomy.levels[4].exp - gEconomy.levels[3].exp), cHud.refs.xpFill.fillAmount, 4);
		Assert.Empty(UnityEngine.Engine.Exceptions);
	}

	[Fact]
	public void TheLimiterRefusesDropsWhenEmptyAndRefillsOverTime() {
		using var game = new GameSession();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		int coins = prefs.Coins;
		gSimulation.limiterCount = 1;
		game.Run("tap -3 -2");
		Assert.Equal((coins - 1, 0), (prefs.Coins, gSimulation.limiterCount));
		game.Run("tap -3 -2");
		Assert.Equal(coins - 1, prefs.Coins);
		game.Run("wait 3");
		Assert.Equal(gSimulation.limiterMax, gSimulation.limiterCount);
		game.Run("tap -3 -2");
		Assert.Equal((coins - 2, gSimulation.limiterMax - 1), (prefs.Coins, gSimulation.limiterCount));
		Assert.Empty(UnityEngine.Engine.Exceptions);
	}
}

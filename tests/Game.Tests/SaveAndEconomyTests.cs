using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

public class SaveAndEconomyTests {
	[Fact]
	public void ANewPlayerStartsOnDefaultsAndBothTablesSurviveARestart() {
		using var first = new GameSession();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		Assert.Equal((1, 1, 1), (prefs.Level, prefs.XP, prefs.SpinTokens));
		int defaultItems = prefs.OceanTableItems.Count;
		Assert.True(defaultItems > 0);
		Assert.Equal(defaultItems, prefs.JungleTableItems.Count);
		// a first start greets no one back
		Assert.DoesNotContain("currentCoins", first.Run("screen"));
		first.Run("tap -3 -2", "quit");

		using var second = first.Restart();
		prefs = cMasterPrefs.Instance;
		Assert.Equal(2, prefs.SessionNumber);
		Assert.Equal(gEconomy.generalSettings.defaultCoins - 1, prefs.Coins);
		Assert.Equal(defaultItems + 1, prefs.JungleTableItems.Count);
		Assert.Equal(defaultItems + 1, gSimulation.tableItems_Jungle.Count(t => t.instance != null));
		// the ocean table was not in play: its saved items stay
		Assert.Equal(defaultItems, prefs.OceanTableItems.Count);
		string screen = second.Run("screen");
		Assert.Contains("currentCoins: " + prefs.Coins, screen);
		Assert.Contains("uiMainHud/coinText: " + prefs.Coins, screen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnOldSaveIsConvertedOnceWithItsKarmaAndItsLevel300XpPatched() {
		using var first = new GameSession();
		mPlayer old = gPlayer.data;
		old.coins = 777;
		old.level = 300;
		old.xp = 5;
		old.karma = 40f;
		old.karmaType = cKarmas.InstantKarmaPangaQuake;
		var xml = new StringWriter();
		new XmlSerializer(typeof(mPlayer)).Serialize(xml, old);
		PlayerPrefs.SetString(cPlayerPrefs.kSaveKey, xml.ToString());
		File.Delete(Path.Combine(first.DataFolder, cMasterPrefs.kFileName));

		using var second = first.Restart();
		cMasterPrefs prefs = cMasterPrefs.Instance;
		Assert.False(cPlayerPrefs.IsDefaultUser);
		Assert.Equal((777, 300, gEconomy.levels[301].exp - 10), (prefs.Coins, prefs.Level, prefs.XP));
		prefs.TableId = gConstants.cOceanTableId;
		Assert.Equal(40f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		Assert.Equal(cKarmas.InstantKarmaPangaQuake, cTableCurrentKarmas.GetKarmaTypeForCurrentTable());
		prefs.TableId = gConstants.cJungleTableId;
		second.Run("tap -3 -2", "quit");

		// the old save is still there, but is not converted again
		using var third = second.Restart();
		Assert.Equal(776, cMasterPrefs.Instance.Coins);
		Assert.Empty(Engine.Exceptions);

		// a corrupted old save (cut short) is replaced by the defaults
		PlayerPrefs.SetString(cPlayerPrefs.kSaveKey, xml.ToString().Substring(0, 100));
		File.Delete(Path.Combine(third.DataFolder, cMasterPrefs.kFileName));
		using var fourth = third.Restart();
		Assert.True(cPlayerPrefs.IsDefaultUser);
		Assert.Equal(gEconomy.generalSettings.defaultCoins, cMasterPrefs.Instance.Coins);
		Assert.Empty(Engine.Exceptions);

		// and so is a save cut short
		fourth.Run("tap -3 -2", "quit");
		string save = Path.Combine(fourth.DataFolder, cMasterPrefs.kFileName);
		File.WriteAllText(save, File.ReadAllText(save).Substring(0, 100));
		using var fifth = fourth.Restart();
		Assert.Equal(gEconomy.generalSettings.defaultCoins, cMasterPrefs.Instance.Coins);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheEconomyFileHoldsWhatTheGameLooksUp() {
		using var game = new GameSession();
		// levels 0 to the 999 cap, rising, with a new player's XP in level 1
		Assert.Equal(Enumerable.Range(0, 1000), gEconomy.levels.Keys.OrderBy(l => l));
		Assert.True(gEconomy.levels[1].exp <= 1 && gEconomy.levels[2].exp > 1);
		Assert.All(Enumerable.Range(2, 998), l => Assert.True(gEconomy.levels[l].exp > gEconomy.levels[l - 1].exp));
		// each upgrade the lab shows has a recipe that asks for prizes, and a research cost, up to the max level
		foreach (UpgradeType type in new[] { UpgradeType.Chip, UpgradeType.Karma, UpgradeType.Special })
			foreach (int id in type == UpgradeType.Special ? new[] { 1, 2, 4, 5 } : Enumerable.Range(1, 10).ToArray())
				for (int level = 1; level < cUpgradesData.kMaxLevel; level++) {
					mRecipe recipe = cData.GetRecipeForUpgrade(type, id, level);
					Assert.True(recipe.prize1Count + recipe.prize2Count + recipe.prize3Count > 0);
					Assert.True(gEconomy.researchSpeedups.ContainsKey(level + 1));
				}
		// coins regenerate at a pace at every Coin Regen level
		Assert.All(Enumerable.Range(1, cUpgradesData.kMaxLevel), l => Assert.True(gEconomy.upgradesSpecial["1_" + l].value1 > 0));
		Assert.Equal(Enumerable.Range(1, gEconomy.questCardsList.Count), gEconomy.questCardsList.Keys.OrderBy(id => id));
		Assert.All(Enumerable.Range(1, 10), id => {
			Assert.True(gEconomy.prizeValuesOcean.ContainsKey(id.ToString()));
			Assert.True(gEconomy.prizeValuesJungle.ContainsKey(id.ToString()));
		});
	}
}

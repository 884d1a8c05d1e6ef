using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class SocialOptionsServicesTests {
	const string PlayerFbId = "100000000000101";

	// Closes the welcome-back dialog and the Facebook prompt that follows it on a new player.
	static readonly string[] closeStartDialogs = { "click eHudDialogOk", "click eHudDialogCancel" };

	static T Button<T>(GameSession game) where T : Component {
		game.Run("click " + typeof(T).Name);
		return Object.FindObjectOfType<T>();
	}

	[Fact]
	public void FacebookConnectSavesTheStateOnTheServerAndANewDataFolderRetrievesIt() {
		using var first = new GameSession();
		first.Run(closeStartDialogs);
		first.Run("click eEditorClick", "click ePlusXP100", "click ePlusCoin100", "click eCloseClicked", "click eFBConnect", "wait 2");
		Assert.Equal(PlayerFbId, cMasterPrefs.Instance.UserFbId);
		Assert.Equal("Pat Tester", cFBStateManager.fbUserName);
		Assert.True(cFBStateManager.UserLoggedInThisSession);
		int xp = cMasterPrefs.Instance.XP, coins = cMasterPrefs.Instance.Coins;

		// The same server (its process keeps running), a new data folder: a new device.
		using var second = new GameSession();
		second.Run(closeStartDialogs);
		second.Run("click eFBConnect", "wait 2");
		Assert.Equal(mHudDialogs.DialogId.fbRetrieve, cHudDialogs.currentDialogId);
		Assert.NotEqual(xp, cMasterPrefs.Instance.XP);
		second.Run("click eRetriveFBState", "wait 3");
		Assert.Equal(xp, cMasterPrefs.Instance.XP);
		Assert.Equal(coins, cMasterPrefs.Instance.Coins);
		Assert.Contains("uiMainHud/coinText: " + coins, second.Run("screen"));
		Assert.Empty(Engine.Exceptions);
	}
}

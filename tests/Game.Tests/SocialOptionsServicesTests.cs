/*
 * These tests drive a whole game session through text commands (click, tap, fall, wait, screen,
 * quit, pause, resume) and then check the saved prefs, the HUD text and what the platform services
 * recorded. They cover Facebook login and state retrieval, the friends board, invites and shares,
 * tournaments and their rewards, Play Games scores and achievements, options, the rate-us flow,
 * lab notices, analytics, the crash report and the debug editor. Restart ends a session and starts
 * the next one on the same data, so checks on what was saved read cMasterPrefs.Instance after a
 * Restart. Most tests end by asserting that Engine.Exceptions is empty, so any exception logged
 * during the run fails them.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// The two string arrays are static and read-only, so every test replays the same command sequence
/// from them.
/// </summary>
public class SocialOptionsServicesTests {
	/// <summary>
	/// The Facebook id the login in these sessions gives the player. Tests compare UserFbId,
	/// leaderboard entries and posted scores against it.
	/// </summary>
	const string PlayerFbId = "100000000000101";

	// Closes the welcome-back dialog and the Facebook prompt that follows it on a new player.
	static readonly string[] closeStartDialogs = { "click eHudDialogOk", "click eHudDialogCancel" };

	[Fact]
	public void FacebookConnectSavesTheStateOnTheServerAndANewDataFolderRetrievesIt() {
		// Development mode is on here, as in every test in this class that clicks eEditorClick.
		using var first = new GameSession(development: true);
		first.Run(closeStartDialogs);
		// XP and coins are raised before the connect so the state saved on the server differs from
		// a new player's. The wait lets the login finish, and quit saves.
		first.Run("click eEditorClick", "click ePlusXP100", "click ePlusCoin100", "click eCloseClicked", "click eFBConnect", "wait 2", "quit");
		Assert.Equal(PlayerFbId, cMasterPrefs.Instance.UserFbId);
		Assert.Equal("Pat Tester", cFBStateManager.fbUserName);
		Assert.True(cFBStateManager.UserLoggedInThisSession);
		int xp = cMasterPrefs.Instance.XP, coins = cMasterPrefs.Instance.Coins;

		// A new device: a new data folder, a new run of the server on the same server folder.
		using var second = new GameSession(serverFolder: first.ServerFolder);
		// The second session has a fresh data folder, so it starts as a new player until the saved
		// state is retrieved.
		second.Run(closeStartDialogs);
		second.Run("click eFBConnect", "wait 2");
		// Connecting finds the server-side state and opens the retrieve dialog. The local XP still
		// differs until the player accepts it.
		Assert.Equal(mHudDialogs.DialogId.fbRetrieve, cHudDialogs.currentDialogId);
		Assert.NotEqual(xp, cMasterPrefs.Instance.XP);
		// Accepting the retrieval reloads the scene, and the three-second wait lets that finish
		// before the values are read.
		second.Run("click eRetriveFBState", "wait 3");
		Assert.Equal(xp, cMasterPrefs.Instance.XP);
		Assert.Equal(coins, cMasterPrefs.Instance.Coins);
		Assert.Contains("uiMainHud/coinText: " + coins, second.Run("screen"));
		// The reloaded scene logs in again: each friend is listed once, on the board and to invite.
		string board = second.Run("click eFBFriendsLB", "screen"), invite = second.Run("click eFBUIClose", "click eInviteFriends", "screen");
		// Rows are counted by their line prefix in the screen dump. A friend added a second time
		// by the second login would raise these counts.
		Assert.Equal(4, board.Split('\n').Count(l => l.Contains("cell(Clone)/name:")));
		Assert.Equal(2, invite.Split('\n').Count(l => l.Contains("inviteCell(Clone)/name:")));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FacebookFriendsBoardHudInviteAndShareShowWhatTheStandInsHold() {
		using var game = new GameSession();
		game.Run(closeStartDialogs);
		// The wait lets the login finish before the board opens. Its rows, scores and top HUD slot
		// come from the session's test friends.
		string board = game.Run("click eFBConnect", "wait 2", "click eFBFriendsLB", "screen");
		Assert.Contains("cell(Clone)/name: 1 Robin Banks", board);
		Assert.Contains("cell(Clone)/score: 5400", board);
		Assert.Contains("cell(Clone)/name: 3 Pat Tester", board);
		Assert.Contains("FBUIRefs/top/name: Sam Ortiz", board);
		string invite = game.Run("click eFBUIClose", "click eInviteFriends", "screen");
		Assert.Contains("inviteCell(Clone)/name: Jo Rivers", invite);
		game.Run("click eFBInviteCell", "wait 1");
		// Clicking an invite cell sends exactly one invite through the SDK's recorded list.
		Assert.Single(FB.SentInvites);
		// Banked coins raise the level; the level-up dialog is followed by the share prompt.
		for (int i = 0; i < 12; i++) game.Run("tap -3 -2", "fall smallCoin");
		// Closing the level-up dialog is what brings up the share prompt.
		game.Run("wait 1", "click eHudDialogOk", "wait 1");
		Assert.Equal(mHudDialogs.DialogId.FBPostScreenshotDlg, cHudDialogs.currentDialogId);
		game.Run("click eHudDialogOk", "wait 1");
		Assert.Single(FB.SharedLinks);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheHudFriendsBoardMovesOnWhenTheCoinScorePassesTheFriendAhead() {
		using var game = new GameSession(development: true);
		game.Run(closeStartDialogs);
		Assert.Contains("FBUIRefs/top/name: Sam Ortiz", game.Run("click eFBConnect", "wait 2", "screen"));
		// Sam has scored 950: the debug editor brings the score up to his, and a banked coin passes him.
		game.Run("click eEditorClick", "click ePlusCoins1 coinsToAward=" + (950 - cMasterPrefs.Instance.CoinScore), "click eCloseClicked", "fall smallCoin", "wait 1.5");
		string hud = game.Run("screen");
		// After the player passes the friend, the friend drops to the bottom slot, the player
		// shows 951 in the middle and the top entry is unchanged.
		Assert.Contains("FBUIRefs/top/score: 5400", hud);
		Assert.Contains("FBUIRefs/mid/score: 951", hud);
		Assert.Contains("FBUIRefs/bottom/name: Sam Ortiz", hud);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TournamentJoinedScoresTrophiesAndShowsTheServerLeaderboard() {
		using var game = new GameSession();
		game.Run(closeStartDialogs);
		game.Run("tap -3 -2", "fall smallCoin", "click eFBConnect", "wait 3");
		// The tournament must be valid after the login's sync, or the join click below would have
		// nothing to join.
		Assert.True(cTournamentController.IsTournamentValid());
		game.Run("click eTournamentClick clickType=Join", "wait 2");
		Assert.True(cMasterPrefs.Instance.HasJoinedTournament);
		// Joining puts the player on the saved board with a score of zero.
		Assert.Contains(cMasterPrefs.Instance.TournamentLBPlayers, p => p.fbId == PlayerFbId && p.score == 0);
		// Waiting three seconds past the trophy frequency lets at least one trophy drop happen.
		// One drop places trophyCluster trophies on the jungle table.
		game.Run("wait " + (cTournamentSettings.Instance.Settings.trophyFrequency + 3));
		// The trophies dropped on the table.
		var trophies = gSimulation.tableItems_Jungle.Where(t => t.tag == "trophy").ToList();
		Assert.Equal(cTournamentSettings.Instance.Settings.trophyCluster, trophies.Count);
		// Banking one of the dropped trophies raises the tournament score by one.
		game.Run("fall " + trophies[0].instance.name);
		Assert.Equal(1, cMasterPrefs.Instance.TournamentScore);
		string lb = game.Run("click eTournamentClick clickType=Leaderboard", "screen");
		Assert.Contains("cell(Clone)/name: Pat Tester", lb);
		Assert.Contains("playersOwnScoreLbl: 1", lb);
		// At the end the final score is saved and the coin score posted to Facebook (publish
		// permission was asked at the join).
		cTournamentSettings.Instance.Settings.endTime = cMasterPrefs.Instance.TournamentSyncTimeStamp - 1;
		// Setting endTime one second before the last sync stamp makes the tournament ended at its
		// next check. Closing the board and waiting lets the end run, which saves the score and
		// posts it.
		game.Run("click eHudDialogCancel", "wait 2");
		// Posted scores are keyed by Facebook id, and the value posted is the coin score, not the
		// tournament score.
		Assert.Equal(cMasterPrefs.Instance.CoinScore, FB.PostedScores[PlayerFbId]);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheClaimOfAnEndedTournamentPaysTheTierOfTheRankOnce() {
		using var game = new GameSession();
		game.Run(closeStartDialogs);
		game.Run("click eFBConnect", "wait 3", "click eTournamentClick clickType=Join", "wait 2");
		// A week later by the server's clock the tournament has ended, the player first, alone on the
		// board (tier 1): the joined week's final board comes back with the claim in place of the timer.
		var settings = cTournamentSettings.Instance.Settings;
		// Shifting the server's clock a week ahead ends the joined tournament without touching
		// endTime directly.
		GameServerStandIn.GameServer.ClockShift = System.TimeSpan.FromDays(7);
		game.Run("wait 5", "click eTournamentClick clickType=Leaderboard");
		// The hidden timer shows that the claim button has taken its place on the ended board.
		Assert.False(cUI.refs.tournamentLBRefs.timer.gameObject.activeSelf);
		game.Run("click eClaimTournamentReward");
		GameObject dialog = cHudDialogs.refs.tournamentRewardDialog;
		Assert.True(dialog.GetComponent<cTournamentRewardView>().Tier1Layout.activeSelf);
		var p = cMasterPrefs.Instance;
		(int, int, int, int, int, int) Stock() => (p.Coins, p.SpinTokens, p.Dollars, p.InstantKarmaCount, p.Diamonds, p.GoldBars);
		// Stock reads the six balances live each time it is called, so before, paid and later
		// values can be compared as tuples.
		var before = Stock();
		mTournamentTierInfo tier = settings.tiersInfo[0];
		game.Run("click eTournamentRewardOk");
		// Tier 1's fields map onto the prefs as follows: bucks to Dollars and potions to
		// InstantKarmaCount. Each balance rises by exactly its tier amount.
		Assert.Equal((before.Item1 + tier.coins, before.Item2 + tier.spinTokens, before.Item3 + tier.bucks, before.Item4 + tier.potions, before.Item5 + tier.diamonds, before.Item6 + tier.goldBars), Stock());
		Assert.Contains("uiMainHud/coinText: " + p.Coins, game.Run("screen"));
		Assert.False(dialog.activeSelf);
		// A second claim pays nothing.
		var paid = Stock();
		game.Run("click eTournamentClick clickType=Leaderboard", "click eClaimTournamentReward", "click eTournamentRewardOk");
		// The whole claim path is repeated, and all six balances stay where the first claim left
		// them.
		Assert.Equal(paid, Stock());
		// The running week comes after the claim; a player who lets it pass is offered the next one
		// at the next start, and a join there sticks: trophies come and the board shows the player.
		game.Run("click eHudDialogCancel", "wait 3");
		Assert.True(cTournamentController.IsTournamentValid());
		// Fourteen days on, the running week has passed without a join, so the next start must
		// offer a new tournament.
		GameServerStandIn.GameServer.ClockShift = System.TimeSpan.FromDays(14);
		game.Run("quit");
		using var again = game.Restart();
		again.Run(closeStartDialogs);
		again.Run("wait 3");
		Assert.True(cTournamentController.IsTournamentValid());
		// The join is followed by a wait past the trophy frequency, so trophies on the table show
		// that the join took effect.
		again.Run("click eTournamentClick clickType=Join", "wait " + (cTournamentSettings.Instance.Settings.trophyFrequency + 3));
		Assert.True(cMasterPrefs.Instance.HasJoinedTournament);
		Assert.Contains(gSimulation.tableItems_Jungle, t => t.tag == "trophy");
		Assert.Contains("cell(Clone)/name: Pat Tester", again.Run("click eTournamentClick clickType=Leaderboard", "screen"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void HallOfFameReportsTheScoreAndUnlocksAnAchievementWhenItsRuleIsMet() {
		using var game = new GameSession(development: true);
		game.Run(closeStartDialogs);
		game.Run("tap -3 -2", "fall smallCoin", "click eHallOfFamePick clickType=Leaderboards", "wait 1", "click eHallOfFamePick clickType=Leaderboards", "click eHallOfFamePick clickType=Achievements");
		// Single fails if more than one score was submitted, so the repeated Leaderboards click
		// must not report twice.
		Assert.Equal(cMasterPrefs.Instance.CoinScore, PlayGameServices.SubmittedScores.Values.Single());
		Assert.Empty(PlayGameServices.UnlockedAchievements);
		// 250 coins scored unlock the first coin achievement, not the 500 one.
		game.Run("click eEditorClick", "click ePlusCoins1 coinsToAward=260", "click eCloseClicked", "tap -3 -2", "fall smallCoin", "wait 1");
		// 260 awarded coins plus one banked coin carry the coin score past 250 but not past 500,
		// so only the first achievement id is unlocked.
		Assert.Equal(new[] { gConstants.achievementIds[0] }, PlayGameServices.UnlockedAchievements);
		// The prefs record 2 for the first achievement and 0 for the second, which the 500-coin
		// rule would have changed.
		Assert.Equal(2, cMasterPrefs.Instance.GetAchievement(0));
		Assert.Equal(0, cMasterPrefs.Instance.GetAchievement(1));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void OptionsSwitchesAreSavedAndTheirPagesOpen() {
		using var first = new GameSession();
		first.Run(closeStartDialogs);
		// Music, sound and notifications have explicit off buttons. Vibration has a single toggle,
		// so this click turns it off from its default.
		first.Run("click eOptionsClick", "click eMusicOff", "click eSoundOff", "click eNotificationsOff", "click eVibration");
		string stats = first.Run("click eStatsTapped", "screen");
		Assert.Contains("UIOptionReferences/currentCoins: " + cMasterPrefs.Instance.Coins, stats);
		first.Run("click eStatsDialogOk", "click eWhatsNewClick", "click eWhatsNewCloseClick", "click eHelpTapped", "click eTutorialClick", "click eFeedback", "click eOptionsClose");
		// The opened URLs are checked in order: help, tutorial video, then a feedback mail whose
		// body carries the release version and the player's level.
		Assert.Equal(new[] { "https://help.example/", gSimulation.tutorialVideoUrl, "mailto:support@example.com?subject=Feedback&body=Version%20" + gSimulation.releaseVersion + "%20Level%201" }, Application.OpenedUrls);
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		using var second = first.Restart();
		Assert.False(cOptions.musicOn);
		Assert.False(cMasterPrefs.Instance.AfxSoundOn);
		// The default passed to GetInt is 1, so a key that was never written would fail the check
		// rather than pass it.
		Assert.Equal(0, PlayerPrefs.GetInt("kNotificationsOn", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("kVibrationOn", 1));
		second.Run("click eOptionsClick", "click eMusicOn", "click eSoundOn", "click eVibration");
		Assert.True(cOptions.musicOn && cMasterPrefs.Instance.AfxSoundOn);
		// Here the default is 0, so only a stored 1 passes, which proves the second toggle wrote
		// the key back.
		Assert.Equal(1, PlayerPrefs.GetInt("kVibrationOn", 0));
		Assert.Empty(Engine.Exceptions);
	}

	// From the debug editor: the karma meter filled, closed back to the table, then the karma fired.
	static readonly string[] fireKarma = { "click eEditorClick", "click ePlusKarma10", "click ePlusKarma10", "click eCloseClicked", "click eKarmaClicked", "wait 4" };

	[Fact]
	public void RateUsFairyLeadsToThePreRateDialogThenToFeedbackOrTheRating() {
		using var game = new GameSession(development: true);
		game.Run(closeStartDialogs);
		// The first karma fires at level 1 and leaves the fairy hidden.
		game.Run(fireKarma);
		Assert.False(cHud.refs.rateUsFairy.activeSelf);
		// Ten levels and a fifteen-second wait come before the second karma, and after it the
		// fairy appears.
		game.Run("click eEditorClick", "click ePlusLevel10", "click eCloseClicked", "wait 15");
		game.Run(fireKarma);
		Assert.True(cHud.refs.rateUsFairy.activeSelf);
		int coins = cMasterPrefs.Instance.Coins;
		// Closing the pre-rate dialog asks later and offers feedback, rewarded from the main menu.
		game.Run("click eRateUsFairyClicked", "click ePreRateUs.CloseClicked");
		// Closing the pre-rate dialog stores "later" and the current session number, which the
		// next offer is timed from.
		Assert.Equal(("later", cMasterPrefs.Instance.SessionNumber), (cMasterPrefs.Instance.AppReviewed, cMasterPrefs.Instance.RateUsSessionNumber));
		Assert.Equal(mHudDialogs.DialogId.feedbackDialog, cHudDialogs.currentDialogId);
		game.Run("click eFeedback");
		// The feedback reward is 100 coins, and it is flagged as claimed.
		Assert.Equal(coins + 100, cMasterPrefs.Instance.Coins);
		Assert.True(cMasterPrefs.Instance.HasClaimedFeedbackReward);
		// Five sessions on, the fairy is out again: yes pays its 300 coins once and opens the rating.
		cMasterPrefs.Instance.RateUsSessionNumber -= 5;
		game.Run("click eHudDialogCancel", "wait 15");
		game.Run(fireKarma);
		game.Run("click eRateUsFairyClicked", "click ePreRateUs.YesClicked");
		// A second Yes finds the dialog not shown. The 400 coins seen after it are the 100 from
		// feedback plus a single 300 from this Yes.
		Assert.Contains("not shown", game.Run("click ePreRateUs.YesClicked"));
		Assert.Equal(coins + 400, cMasterPrefs.Instance.Coins);
		Assert.Equal(mHudDialogs.DialogId.rateUsDialog, cHudDialogs.currentDialogId);
		game.Run("click eRateUs.YesClicked");
		Assert.Equal("reviewed", cMasterPrefs.Instance.AppReviewed);
		Assert.Equal(gSimulation.googleStoreURL, Application.OpenedUrls.Last());
		// Rating sets achievement 38 to 1.
		Assert.Equal(1, cMasterPrefs.Instance.GetAchievement(38));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void MainMenuAndProfileShowTheStatsProgressAndBanners() {
		using var game = new GameSession();
		game.Run(closeStartDialogs);
		string menu = game.Run("tap -3 -2", "click eMenuClick", "screen");
		Assert.Contains("MenuRefs/coins: " + cMasterPrefs.Instance.Coins, menu);
		Assert.Contains("MenuRefs/level: 1", menu);
		// A new player has no upgrades, so progress reads 0 %.
		Assert.Contains("MenuRefs/upgradeProgress: 0 % COMPLETED", menu);
		var menuRefs = cHudDialogs.refs.MenuRefs;
		Assert.True(menuRefs.likeOnFbBanner.activeSelf);
		game.Run("click eLikeFb");
		// Liking the page swaps the like banner for the link-with-Facebook banner.
		Assert.True(menuRefs.linkWithFbBanner.activeSelf);
		game.Run("click eProfileClick");
		Assert.True(menuRefs.userProfile.activeSelf);
		game.Run("click eCloseProfile", "click eMenuCloseClick", "click eFBConnect", "wait 2", "click eMenuClick");
		Assert.Equal("Pat Tester", menuRefs.fbName.text);
		// Once logged in, the menu shows the Facebook name and drops the link banner.
		Assert.False(menuRefs.linkWithFbBanner.activeSelf);
		Assert.True(menuRefs.spinTokenNotification.activeSelf);
		// With no spin tokens left, the menu shows no token badge.
		cMasterPrefs.Instance.SpinTokens = 0;
		// The menu is closed and reopened so it reads the token count again.
		game.Run("click eMenuCloseClick", "click eMenuClick");
		Assert.False(menuRefs.spinTokenNotification.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ALabNoticeIsScheduledWhenResearchStartsAndProcessedOnTheNextStart() {
		using var game = new GameSession();
		// The three prizes the first chip recipe asks for are added so the research can be paid
		// for.
		mRecipe recipe = cData.GetRecipeForUpgrade(UpgradeType.Chip, 1, 1);
		cPrizeData.AddPrize(1, recipe.prize1, 0);
		cPrizeData.AddPrize(1, recipe.prize2, 1);
		cPrizeData.AddPrize(1, recipe.prize3, 2);
		game.Run("click eLabClick", "click eResearchBtnClicked");
		var notice = Assert.Single(DeviceNotifications.LocalNotifications.Scheduled);
		// The fire date must fall within five seconds under the level-2 research time, allowing
		// for the time the clicks take.
		Assert.InRange((notice.fireDate - System.DateTime.Now).TotalSeconds, gEconomy.researchSpeedups[2].researchTime - 5, gEconomy.researchSpeedups[2].researchTime);
		game.Run("quit");
		// The research time passes with the game closed: the notice fires, and the next start takes it.
		DeviceNotifications.LocalNotifications.Schedule(notice.id, notice.text, System.DateTime.Now, notice.badge);
		using var next = game.Restart();
		// The next start processes the fired notice, which leaves nothing scheduled and clears the
		// badge.
		Assert.Empty(DeviceNotifications.LocalNotifications.Scheduled);
		Assert.Equal(0, DeviceNotifications.LocalNotifications.Badge);
	}

	[Fact]
	public void ServicesRecordAnalyticsAndTheCrashReportShowsAfterAnEndWithoutQuit() {
		using var game = new GameSession();
		game.Run(closeStartDialogs);
		game.Run("click eOptionsClick", "click eOptionsClose", "click eMenuClick");
		var events = UnityEngine.Analytics.Analytics.RecordedEvents.Select(e => e.Key).ToList();
		// Only the first three events are fixed in order. The UI-open events are checked just for
		// their presence.
		Assert.Equal(new[] { "Platform", "Game Open", "Play Area Start" }, events.Take(3));
		Assert.Contains("Options UI Open", events);
		Assert.Contains("Menu UI Open", events);
		// The dialog is looked up again on each call because each session builds a new scene.
		static GameObject Dialog() => Object.FindObjectOfType<AppstateHelper>().crashReportDlg;
		Assert.False(Dialog().activeSelf);
		// Each start after an end without quit offers the report: cancelled, then submitted.
		using var second = game.Restart();
		Assert.True(Dialog().activeSelf);
		second.Run("click eCancelCrash");
		// Cancelling opens no mail.
		Assert.Empty(Application.OpenedUrls);
		Assert.False(Dialog().activeSelf);
		using var third = second.Restart();
		Assert.True(Dialog().activeSelf);
		third.Run("click eSubmitCrash");
		// Submitting opens one error-report mail with the version and level in its body.
		Assert.Equal("mailto:support@example.com?subject=Error%20Report&body=Version%20" + gSimulation.releaseVersion + "%20Level%201", Application.OpenedUrls.Single());
		Assert.False(Dialog().activeSelf);
		third.Run("quit");
		using var fourth = third.Restart();
		Assert.False(Dialog().activeSelf);
		// A run ended while paused (a phone ends it without a quit) ended cleanly; one ended after its resume did not.
		fourth.Run("pause");
		using var fifth = fourth.Restart();
		Assert.False(Dialog().activeSelf);
		// Resuming after the pause makes the session count as running again, so ending it without
		// quit brings the report back.
		fifth.Run("pause", "resume");
		using var sixth = fifth.Restart();
		Assert.True(Dialog().activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void DebugEditorButtonsRaiseWhatTheyNameAndTheSpawnerOpens() {
		using var game = new GameSession(development: true);
		game.Run(closeStartDialogs);
		var p = cMasterPrefs.Instance;
		int xp = p.XP, dollars = p.Dollars, spins = p.SpinTokens;
		// The editor button itself adds one XP.
		game.Run("click eEditorClick", "click ePlusXP10", "click ePlusDollars10", "click ePlusSpins10");
		// The editor button itself adds one XP, hence the extra 1 next to the ten from ePlusXP10.
		Assert.Equal((xp + 1 + 10, dollars + 10, spins + 10), (p.XP, p.Dollars, p.SpinTokens));
		game.Run("click ePlusLevel1");
		// A level-up from the editor sets XP to exactly the threshold of level 2.
		Assert.Equal((2, gEconomy.levels[2].exp), (p.Level, p.XP));
		// Each upgrade button raises its own upgrade by one and no other.
		var buttons = new (string name, UpgradeType type, int id)[] {
			("ePlusLevelBonus", UpgradeType.Chip, 1), ("ePlusLevelXP", UpgradeType.Chip, 2), ("ePlusLevelMagnet", UpgradeType.Chip, 3),
			("ePlusLevelKarma", UpgradeType.Chip, 4), ("ePlusLevelBlitz", UpgradeType.Chip, 5), ("ePlusLevelComet", UpgradeType.Chip, 6),
			("ePlusLevelPortal", UpgradeType.Chip, 7), ("ePlusLevelPrize", UpgradeType.Chip, 8), ("ePlusLevelDollar", UpgradeType.Chip, 9),
			("ePlusLevelJoker", UpgradeType.Chip, 10), ("ePlusLevelCage", UpgradeType.Karma, cKarmas.InstantKarmaShield),
			("ePLusLevelQuake", UpgradeType.Karma, cKarmas.InstantKarmaPangaQuake), ("ePlusLevelDozer", UpgradeType.Karma, cKarmas.InstantKarmaMegaDozer),
			("ePlusLevelCannon", UpgradeType.Karma, cKarmas.InstantKarmaCannon), ("ePlusLevelTornado", UpgradeType.Karma, cKarmas.InstantKarmaTornado),
			("ePlusLevelRegen", UpgradeType.Special, 1), ("ePlusLevelCap", UpgradeType.Special, 2), ("ePlusLevelLuckPrize", UpgradeType.Special, 3),
			("ePlusLevelLuckCoins", UpgradeType.Special, 4) };
		// For each button, the levels of all nineteen upgrades are read before and after its
		// click.
		foreach (var b in buttons) {
			int[] before = buttons.Select(u => cUpgradesData.GetUpgradeLevel(u.type, u.id)).ToArray();
			game.Run("click " + b.name);
			int[] after = buttons.Select(u => cUpgradesData.GetUpgradeLevel(u.type, u.id)).ToArray();
			// The difference list must be 1 at the clicked button's entry and 0 everywhere else,
			// so a button that raised the wrong upgrade, or two at once, fails.
			Assert.Equal(buttons.Select(u => u.name == b.name ? 1 : 0), after.Zip(before, (x, y) => x - y));
		}
		// The editor screen prints the tornado upgrade level that the buttons left.
		Assert.Contains("upgradeTornado: " + cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaTornado), game.Run("screen"));
		game.Run("click eCloseClicked", "click eSpawnerClick", "wait 1");
		Assert.Equal(cUI.UI.spawner, cUI.activeId);
		// Opening the spawner loads its coin reference data.
		Assert.NotNull(cDevSpawner.coinRefData);
		game.Run("click eCloseClicked");
		Assert.Equal(cUI.UI.mainMenu, cUI.activeId);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void CountersSurvivePauseAndQuit() {
		using var first = new GameSession();
		first.Run(closeStartDialogs);
		// Pause, not quit, is the last step, so everything checked here must have been saved on
		// the pause.
		first.Run("click eFBConnect", "wait 3", "click eTournamentClick clickType=Join", "click eLikeFb", "pause");
		var saved = cMasterPrefs.Instance;
		(string, int, bool, bool, int) before = (saved.UserFbId, saved.TournamentScore, saved.HasJoinedTournament, saved.UserLikedUsOnFb, saved.GetAchievement(39));
		using var second = first.Restart();
		var now = cMasterPrefs.Instance;
		Assert.Equal(before, (now.UserFbId, now.TournamentScore, now.HasJoinedTournament, now.UserLikedUsOnFb, now.GetAchievement(39)));
		// Besides surviving the restart, the saved values must be the expected ones: the player's
		// id, a score of 0, joined and liked.
		Assert.Equal((PlayerFbId, 0, true, true), (before.Item1, before.Item2, before.Item3, before.Item4));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AFailedFacebookLoginLeavesTheErrorDialogOpen() {
		// TestUsersPath is static and shared with the other tests, so it is saved here and
		// restored in the finally block.
		string users = FB.TestUsersPath;
		try {
			using var game = new GameSession();
			game.Run(closeStartDialogs);
			// The user closes the sign-in prompt: the dialog closes, nothing is connected and no error shows.
			FB.CancelNextLogIn = true;
			game.Run("click eFBConnect", "wait 1");
			Assert.False(cHudDialogs.refs.fbLoadinglgGroup.activeSelf);
			Assert.False(cFBStateManager.UserLoggedInThisSession);
			Assert.DoesNotContain("Facebook Connected", UnityEngine.Analytics.Analytics.RecordedEvents.Select(e => e.Key));
			// A file that does not exist makes the following login fail with an error.
			FB.TestUsersPath = "no-such-testusers.json";
			game.Run("click eFBConnect", "wait 1");
			Assert.Equal(mHudDialogs.DialogId.fbError, cHudDialogs.currentDialogId);
			// The loading group stays visible because the error dialog is shown inside it.
			Assert.True(cHudDialogs.refs.fbLoadinglgGroup.activeSelf);
			Assert.Equal("Error!", cHudDialogs.refs.fbErrorTitle.text);
			Assert.StartsWith("Unable to connect facebook!", cHudDialogs.refs.fbError.text);
			Assert.False(cFBStateManager.UserLoggedInThisSession);
			// A failed login leaves the stored Facebook id empty.
			Assert.Equal(string.Empty, cMasterPrefs.Instance.UserFbId);
		} finally {
			FB.TestUsersPath = users;
		}
	}

	[Fact]
	public void TheTournamentClockFollowsTheServersClockNotAMovedDeviceClock() {
		// The device's date is two days ahead of the server's.
		GameServerStandIn.GameServer.ClockShift = System.TimeSpan.FromDays(-2);
		// The server clock is shifted two days back before the session starts, so the first sync
		// already uses it.
		using var game = new GameSession();
		game.Run("wait 3");
		// The expected stamp is the UTC time now minus two days. The range allows up to ten
		// seconds for the time the session took.
		int server = cUtils.ConvertFromTimeToUnixInUTC(System.DateTime.UtcNow.AddDays(-2));
		Assert.InRange(cMasterPrefs.Instance.TournamentSyncTimeStamp, server - 10, server);
		// With no answer from the server the stamp stays.
		int stamp = cMasterPrefs.Instance.TournamentSyncTimeStamp;
		// With the server stopped, the next sync attempt gets no answer.
		GameServerStandIn.GameServer.Stop();
		game.Run("wait 3");
		Assert.Equal(stamp, cMasterPrefs.Instance.TournamentSyncTimeStamp);
	}

	[Fact]
	public void OnlyARankedPlayerCanClaimTheRewardOfAnEndedTournament() {
		using var game = new GameSession();
		game.Run(closeStartDialogs);
		game.Run("click eFBConnect", "wait 3");
		// The tournament has ended; another player is on the board, the player (who scored nothing) is not.
		var settings = cTournamentSettings.Instance.Settings;
		// The tournament is ended by placing endTime before the sync stamp, and the player's score
		// is set to zero.
		settings.endTime = cMasterPrefs.Instance.TournamentSyncTimeStamp - 1;
		cMasterPrefs.Instance.TournamentScore = 0;
		cMasterPrefs.Instance.TournamentLBPlayers.Add(new mTournamentLBPlayer { fbId = "100000000000102", name = "Robin Banks", score = 7, rank = 1 });
		GameObject claim = cUI.refs.tournamentLBRefs.claimRewardBtn;
		game.Run("click eTournamentClick clickType=Leaderboard");
		// Unranked with no score, the player gets no claim button.
		Assert.False(claim.activeSelf);
		game.Run("click eHudDialogCancel");
		// Ranked second of two, the player may claim.
		cMasterPrefs.Instance.TournamentLBPlayers.Add(new mTournamentLBPlayer { fbId = PlayerFbId, name = "Pat Tester", score = 0, rank = 2 });
		game.Run("click eTournamentClick clickType=Leaderboard");
		Assert.True(claim.activeSelf);
		// Off the board with a score, the player may claim the consolation prize, and the dialog shows it.
		cMasterPrefs.Instance.TournamentLBPlayers.RemoveAll(p => p.fbId == PlayerFbId);
		cMasterPrefs.Instance.TournamentScore = 5;
		game.Run("click eHudDialogCancel", "click eTournamentClick clickType=Leaderboard", "click eClaimTournamentReward");
		var view = cHudDialogs.refs.tournamentRewardDialog.GetComponent<cTournamentRewardView>();
		Assert.True(view.ConsolationLayout.activeSelf);
		Assert.False(view.Tier1Layout.activeSelf);
		Assert.Equal("Consolation Prize", view.Title.text);
		Assert.Empty(Engine.Exceptions);
	}
}

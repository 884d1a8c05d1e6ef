/*
 * Describes one HUD dialog request: which dialog to show, plus optional welcome info, a message, a
 * level and an image. DialogId numbers dialogs from none at zero in declared order, so a default
 * struct names no dialog.
 */
using UnityEngine;

public struct mHudDialogs
{
	/// <summary>
	/// Values are positional, so inserting a member shifts every later id and changes any stored or
	/// compared numbers.
	/// </summary>
	public enum DialogId
	{
		none,
		levelUp,
		needCoins,
		zombie,
		welcomeBack,
		updateAvailable,
		needKarmaPotion,
		hallOfFame,
		leaderBoardNotAvailable,
		internetRequired,
		internetError,
		hallofFameLogin,
		exitGame,
		videoNotAvailable,
		rewardNotAvailable,
		Menu,
		saveState,
		fbRetrieve,
		fbLoggedout,
		fbLoading,
		fbError,
		karmaPowerLocked,
		eventRewardsCollect,
		changeUpcomingPrize,
		offerDialog,
		bumperOfferDialog,
		intantKarmaDialog,
		EventOfferDialog,
		eventGrantAWishRewardsCollect,
		eventBreakEggsRewardsCollect,
		eventHiddenBoxAndPrizesCollect,
		starterPackSaleDialog,
		feedbackDialog,
		rateUsDialog,
		preRateUsDialog,
		adsConfirmationDialog,
		FBConnectDialog,
		FBPostScreenshotDlg,
        TournamentLBDlg,
        TournamentRewardDlg,
        TournamentJoiningDlg
	}

	public mHudDialogs.DialogId id;

	public mWelcomeBackDialogInfo welcomeDialogInfo;

	public string message;

	public int level;

	public Texture image;
}

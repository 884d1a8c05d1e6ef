/*
 * Handles a cancel click for whichever dialog cHudDialogs shows: it runs that dialog's own close
 * step, then the generic CloseDialog.
 */
using UnityEngine;

public class eHudDialogCancel : MonoBehaviour
{
    void OnClick()
    {
        // Cancelling the hall-of-fame login also turns off the automatic achievement check.
        if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.hallofFameLogin)
        {
            cGameServiceGoogle.autoCheckForAchievements = false;
        }
        else
        {
            if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.feedbackDialog)
            {
                cHudDialogs.HideFeedbackDialog();
            }
            else
            {
                if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.FBPostScreenshotDlg)
                    cHudDialogs.CloseFbPostDialog();
                else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.TournamentLBDlg)
                    cHudDialogs.CloseTournamentLBDialog();
                else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.TournamentRewardDlg)
                {
                    // The tournament reward and joining dialogs return here, so CloseDialog below
                    // is never called for them.
                    cHudDialogs.CloseTournamentRewardDialog();
                    return;
                }
                else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.TournamentJoiningDlg)
                {
                    cHudDialogs.CloseTournamentJoiningDialog();
                    return;
                }
                else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.adsConfirmationDialog)
                    cHudDialogs.HideAdsConfirmationDialog();
            }
        }

        cHudDialogs.CloseDialog(); // DO last
    }
}

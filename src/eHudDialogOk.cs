/*
 * Handles an OK click by branching on cHudDialogs.currentDialogId to the action that dialog
 * confirms, such as spawning a welcome-back award, opening a store page, buying a potion, logging
 * in or quitting. Most branches then fall through to CloseDialog at the end. The locked-karma and
 * screenshot-post branches close their own dialogs and return early.
 */
using System;
using UnityEngine;
using System.Collections;

public class eHudDialogOk : MonoBehaviour
{

    void OnClick()
    {
        if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.welcomeBack)
        {
            cHudDialogs.CancelDialogType(mHudDialogs.DialogId.welcomeBack);
            // The award spawns only when the count is above zero, and the event reward button
            // appears only when an event is also valid; the login prompt below follows whenever
            // the user is logged out.
            if (gSimulation.dailySpinTokenAwardCount > 0)
            {
                cSpawner.SpawnWellcomeBackAward(gSimulation.dailySpinTokenAwardCount);

                if(cEventsManager.IsEventValid())
                {
                    cMasterPrefs.Instance.ShouldShowEventRewardBtn = true;
                    cHud.UpdateBottomRightBtns();
                }
            }
            if(!cFBStateManager.IsUserLoggedIn())
             cHudDialogs.ShowFBConnectDialog();

        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.updateAvailable)
        {
            // Only the Amazon, Google and iOS platforms set a store URL here.
            String url = String.Empty;
            if (gSimulation.platform == gSimulation.Platform.Amazon)
            {
                url = gSimulation.amazonURL;
            }
            else if (gSimulation.platform == gSimulation.Platform.Google)
            {
                url = gSimulation.googleStoreURL;
            }
            else if (gSimulation.platform == gSimulation.Platform.IOS)
            {
                url = gSimulation.appStoreURL;
            }
            Application.OpenURL(url);
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.needKarmaPotion)
        {
            cShop.Buy1Potions();
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.hallofFameLogin)
        {
            cLeaderboards.Authenticate();
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.exitGame)
        {
            AppstateHelper.GamePaused();
            Application.Quit();
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.fbRetrieve)
        {
            cHudDialogs.CloseDialog();
            cFBStateManager.GetServerState();
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.levelUp)
        {
            cData.SpawnLevelupReward();
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.karmaPowerLocked)
        {
            cHudDialogs.CloseKarmaPowerLockedDialog();
            return;
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.FBConnectDialog)
        {
            // Same offline check as the connect button: when offline, the internet-required dialog
            // is shown instead of a login.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                cHudDialogs.ShowInternetRequiredDlg();
            }
            else
            {
                cFBStateManager.LoginUser();
            }
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.adsConfirmationDialog)
        {
            cHudDialogs.HideAdsConfirmationDialog();
        }
        else if (cHudDialogs.currentDialogId == mHudDialogs.DialogId.FBPostScreenshotDlg)
        {
            cHudDialogs.CloseFbPostDialog();
            // The dialog closes before the share starts, and the return skips the generic close
            // below.
            Singleton<cFBPost>.Instance.ShareLink();
            return;
        }

        cHudDialogs.CloseDialog();
    }

    /// <summary>
    /// Coroutine that closes the current dialog after a 10 second wait.
    /// </summary>
    static IEnumerator waitAndCloseDialog()
    {
        yield return new WaitForSeconds(10.0f);
        cHudDialogs.CloseDialog();
    }
}

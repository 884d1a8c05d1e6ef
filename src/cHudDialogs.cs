/*
 * Drives the modal dialogs of the main-menu HUD using a busy flag, a current-dialog id and a
 * first-in-first-out queue of postponed requests. Most Show methods queue a request while another
 * dialog holds dialogBusy or the main menu is not the active UI; otherwise they set the flag,
 * raise a blocker, scale-tween the dialog in, register it in activeElements and record its id.
 * DeactivateDialog hides every registered element, clears the flag and replays the oldest queued
 * request through OpenQuedDlgIfAny, so one dialog closing opens the next. Initialize must run
 * first, because every path reads refs or permaRefs, which it looks up in the scene. Some groups
 * bypass the queue and pair their own Show and Hide methods: the instant karma dialog and its
 * helpers, the purchase messages on the permanent UI, rate-us and several offer dialogs.
 */
using UnityEngine;
using System.Collections.Generic;

public static class cHudDialogs
{
    /// <summary>
    /// Sprite names that SetPowerupInstantKarmaButton puts on the jungle table's instant karma
    /// buttons once quest cards 41, 51 or 61 are revealed.
    /// </summary>
    public const string kSuperMegaDozerSprite = "SuperMegaDozer";
    public const string kSuperDozerWallSprite = "SuperDozerWall";
    public const string kSuperPharaohMagicSprite = "SuperPharaohMagic";

    /// <summary>
    /// Holds the permanent-UI objects (shop blockers, purchase dialog and its messages, free-shop
    /// dialogs). It is null until Initialize finds the "permanentUI" object.
    /// </summary>
    public static AppstateHelper permaRefs;
    public static pMenuRefs MenuRefs;
    /// <summary>
    /// Every group shown through ActivateTween or showNeedPotionDialog is appended here, and
    /// DeactivateDialog sets each entry inactive. Initialize replaces it with a fresh list.
    /// </summary>
    private static List<GameObject> activeElements = new List<GameObject>();
    public static pUIHudDialogReferences refs = null;
    /// <summary>
    /// When true, queue-aware Show methods append a request to qDialogs instead of showing. The
    /// close paths set it back to false before the queue is replayed.
    /// </summary>
    public static bool dialogBusy = false;
    /// <summary>
    /// Read from the front: OpenQuedDlgIfAny shows the entry at index 0 and then removes it, so
    /// requests come out in the order they were queued.
    /// </summary>
    private static List<mHudDialogs> qDialogs = new List<mHudDialogs>();
    /// <summary>
    /// Id of the dialog on screen, or none. DeactivateDialog reads it to tell the need-potion
    /// overlay apart from normal dialogs.
    /// </summary>
    public static mHudDialogs.DialogId currentDialogId = mHudDialogs.DialogId.none;        //one of a kind!

    /// <summary>
    /// Twelve slots that Initialize fills. ShowLevelUpDialog draws the first reward from slots 0–3
    /// and the second from slots 5–10.
    /// </summary>
    private static mlevelupReward[] levelupRewardList = new mlevelupReward[12];
    /// <summary>
    /// A rectangular C# array, so every row has the same length; the three-image minimum in the
    /// comment is also the exact width of each of the ten rows.
    /// </summary>
    private static string[,] prizeCollection = new string[,]
    {
        //each Level must have min of 3 images!!!
        {"prize_1_0","prize_1_1","prize_1_2"},
        {"prize_2_0","prize_2_1","prize_2_2"},
        {"prize_3_0","prize_3_1","prize_3_2"},
        {"prize_4_0","prize_4_1","prize_4_2"},
        {"prize_5_0","prize_5_1","prize_5_2"},
        {"prize_6_0","prize_6_1","prize_6_2"},
        {"prize_7_0","prize_7_1","prize_7_2"},
        {"prize_8_0","prize_8_1","prize_8_2"},
        {"prize_9_0","prize_9_1","prize_9_2"},
        {"prize_10_0","prize_10_1","prize_10_2"} 
    };

    private static string[,] prizeCollectionJungle = new string[,]
    {
        //each Level must have min of 3 images!!!
        {"prize_jungle_1_0","prize_jungle_1_1","prize_jungle_1_2"},
        {"prize_jungle_2_0","prize_jungle_2_1","prize_jungle_2_2"},
        {"prize_jungle_3_0","prize_jungle_3_1","prize_jungle_3_2"},
        {"prize_jungle_4_0","prize_jungle_4_1","prize_jungle_4_2"},
        {"prize_jungle_5_0","prize_jungle_5_1","prize_jungle_5_2"},
        {"prize_jungle_6_0","prize_jungle_6_1","prize_jungle_6_2"},
        {"prize_jungle_7_0","prize_jungle_7_1","prize_jungle_7_2"},
        {"prize_jungle_8_0","prize_jungle_8_1","prize_jungle_8_2"},
        {"prize_jungle_9_0","prize_jungle_9_1","prize_jungle_9_2"},
        {"prize_jungle_10_0","prize_jungle_10_1","prize_jungle_10_2"} 
    };

    /// <summary>
    /// Indexed by chipId - 1, so chip ids 1 to 10 map to indices 0 to 9. For example, chip 8 maps
    /// to Coins[7], which is "img_icon_coin_8".
    /// </summary>
    private static string[] Coins = 
    {
         "img_icon_coin_1", 
         "img_icon_coin_2", 
         "img_icon_coin_3", 
         "img_icon_coin_4", 
         "img_icon_coin_5", 
         "img_icon_coin_6", 
         "img_icon_coin_7", 
         "img_icon_coin_8", 
         "img_icon_coin_9", 
         "img_icon_coin_10",      
    };

    private static string[] KarmaCoins =
    {
        "img_icon_karma_1",
        "img_icon_karma_2",
        "img_icon_karma_3",
        "img_icon_karma_4",
        "tornado",
        "img_icon_karma_6",
        "img_icon_karma_7",
        "img_icon_karma_8",
        "img_icon_karma_9",
        "img_icon_karma_10",  
    };

    private static string[] SpecialCoins =
    {
         "img_icon_special_1", 
         "img_icon_special_2", 
         "img_icon_special_3", 
         "img_icon_special_4", 
    };

    /// <summary>
    /// Must run before any dialog method. GameObject.Find returns null when no active object has
    /// that name, and the GetComponent call chained to it would then throw.
    /// </summary>
    public static void Initialize()
    {
        permaRefs = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
        refs = GameObject.Find("UIHudDialogReferences").GetComponent<pUIHudDialogReferences>();        
        // The main menu is given the same reference holder that the dialogs use.
        cMainMenu.Initialize(refs);
        cHudDialogs.activeElements = new List<GameObject>();
        //init level-up candidates
        for (int i = 0; i < 12; i++)
        {
            // The array starts out holding twelve nulls, so each slot needs an object before its
            // rewardType or chipId can be set.
            cHudDialogs.levelupRewardList[i] = new mlevelupReward();
        }

        //setup token
        cHudDialogs.levelupRewardList[0].rewardType = mlevelupReward.RewardType.token;

        //setup 25coins
        cHudDialogs.levelupRewardList[1].rewardType = mlevelupReward.RewardType.coins25;

        //setup potion
        cHudDialogs.levelupRewardList[2].rewardType = mlevelupReward.RewardType.potion;

        //setup chips -- order is important
        //fb chip
        cHudDialogs.levelupRewardList[3].rewardType = mlevelupReward.RewardType.chips;
        // Chip ids set from here on feed the Coins lookup in ShowLevelUpDialog, where id n picks
        // sprite index n - 1. Slots 3 to 11 therefore use sprites 8, 9, 10, 1, 2, 4, 5, 6 and 7.
        cHudDialogs.levelupRewardList[3].chipId = 8;

        //Android chip
        cHudDialogs.levelupRewardList[4].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[4].chipId = 9;

        //Facebook Chip
        cHudDialogs.levelupRewardList[5].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[5].chipId = 10;

        //Mine Token
        cHudDialogs.levelupRewardList[6].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[6].chipId = 1;

        //goblet of gold
        cHudDialogs.levelupRewardList[7].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[7].chipId = 2;

        //virus
        cHudDialogs.levelupRewardList[8].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[8].chipId = 4;

        //sven
        cHudDialogs.levelupRewardList[9].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[9].chipId = 5;

        //mummy
        cHudDialogs.levelupRewardList[10].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[10].chipId = 6;

        //ring
        cHudDialogs.levelupRewardList[11].rewardType = mlevelupReward.RewardType.chips;
        cHudDialogs.levelupRewardList[11].chipId = 7;
    } 

    /// <summary>
    /// Postpones itself, keeping the level, while another dialog is busy or the main menu is not
    /// active. Otherwise it fills in the level-up panel, turns off all eight reward widgets, turns
    /// on one widget for each of two random rewards, and stores both rewards for other code. It
    /// then starts fireworks and sounds and opens the share prompt half a second later.
    /// </summary>
    public static void ShowLevelUpDialog(int plevel)
    {
        // Both conditions queue the request, and OpenQuedDlgIfAny later calls this method again
        // with the stored level.
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.level = plevel;
            iQdialog.id = mHudDialogs.DialogId.levelUp;

            qDialogs.Add(iQdialog);
        }
        else 
        {            
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.dlgLevelUpGroup);
            
            int offlineRegen = cData.GetOfflineRegenRate();
            refs.lblLevel.text = "" + plevel;
            // offlineRegen is split into minutes and seconds with a leading zero on the seconds.
            // For example, 125 gives 125 / 60 = 2 and 125 % 60 = 5, which prints as "02:05".
            int seconds = offlineRegen % 60;
            string txtSeconds = (seconds < 10) ? ("0" + seconds) : ("" + seconds);             
            refs.offlineRegen.text = "0" + offlineRegen/60 + ":" + txtSeconds;
            refs.regenMax.text = "" + cData.GetRegenMax();    

            //clear current rewards
            NGUITools.SetActive(refs.reward1Potion, false);
            // Every reward widget is turned off first so that only the two picked below stay
            // visible; widgets turned on by an earlier level-up would otherwise remain.
            NGUITools.SetActive(refs.reward1Token, false);
            NGUITools.SetActive(refs.reward1Coin, false);
            NGUITools.SetActive(refs.reward1Chip.gameObject, false);
            NGUITools.SetActive(refs.reward2Potion, false);
            NGUITools.SetActive(refs.reward2Token, false);
            NGUITools.SetActive(refs.reward2Coin, false);
            NGUITools.SetActive(refs.reward2Chip.gameObject, false);

            //setup reward candidates, first 4 are leveled up rewards in last 6 are due for ads chip unlock rewards
            int idx = Random.Range(0, 4);
            // Unity's integer Random.Range excludes its upper bound, so idx is 0–3: token, 25
            // coins, potion, or the chip in slot 3. Drawing 3 gives chipId 8, which displays
            // Coins[7].
            mlevelupReward tReward = cHudDialogs.levelupRewardList[idx];
            if (tReward.rewardType == mlevelupReward.RewardType.potion)
            {
                NGUITools.SetActive(refs.reward1Potion, true);
            }
            else if (tReward.rewardType == mlevelupReward.RewardType.coins25)
            {
                NGUITools.SetActive(refs.reward1Coin, true);
            }
            else if (tReward.rewardType == mlevelupReward.RewardType.token)
            {
                NGUITools.SetActive(refs.reward1Token, true);
            }
            else if (tReward.rewardType == mlevelupReward.RewardType.chips)
            {                
                // The sprite is picked from Coins by chipId - 1; a chip reward needs a chipId
                // between 1 and 10 to stay inside the array.
                refs.reward1Chip.spriteName = cHudDialogs.Coins[tReward.chipId - 1];
                NGUITools.SetActive(refs.reward1Chip.gameObject, true);
            }
            // The chosen reward is stored in slot 0 of gSimulation.levelupRewards so code outside
            // this dialog can read what was offered.
            gSimulation.levelupRewards[0] = tReward;

            // Same exclusive upper bound: idx runs from 5 to 10, so the second reward is always
            // one of the chips in those slots (ids 10, 1, 2, 4, 5, 6).
            idx = Random.Range(5, 11);
            tReward = cHudDialogs.levelupRewardList[idx];
            if (tReward.rewardType == mlevelupReward.RewardType.potion)
            {
                NGUITools.SetActive(refs.reward2Potion, true);
            }
            else if (tReward.rewardType == mlevelupReward.RewardType.coins25)
            {                
                NGUITools.SetActive(refs.reward2Coin, true);
            }
            else if (tReward.rewardType == mlevelupReward.RewardType.token)
            {
               NGUITools.SetActive(refs.reward2Token, true);
            }
            else if (tReward.rewardType == mlevelupReward.RewardType.chips)
            {
                refs.reward2Chip.spriteName = cHudDialogs.Coins[tReward.chipId - 1];
                NGUITools.SetActive(refs.reward2Chip.gameObject, true);
            }
            // The second pick goes into slot 1 and pairs with slot 0 above.
            gSimulation.levelupRewards[1] = tReward;

            // DeactivateDialog stops these fireworks when the dialog closes.
            cFireworks.StartFireworks();
            cAudio.PlaySound(cAudio.Sound.levelUp);
            cAudio.PlaySound(cAudio.Sound.applause);
            currentDialogId = mHudDialogs.DialogId.levelUp;

            cBanker.MuteXP();


            // A static class cannot run a coroutine itself, so the delay runs on the cFBPost
            // singleton's MonoBehaviour.
            Singleton<cFBPost>.Instance.StartCoroutine(WaiatAndShowShareDialog());
        }        
    }

    /// <summary>
    /// Waits half a second of scaled game time and then asks cFBPost to show its post prompt with
    /// the LevelUp placement and an empty string argument.
    /// </summary>
    public static System.Collections.IEnumerator WaiatAndShowShareDialog()
    {
        yield return new WaitForSeconds(0.5f);
        Singleton<cFBPost>.Instance.ShowPostDialog(cFBPost.Placement.LevelUp, string.Empty);
    }

    /// <summary>
    /// Not queued: the request is simply dropped while another dialog is busy or a power-up is
    /// active. This method also does not check which UI is active before showing.
    /// </summary>
    public static void ShowNeedCoinsDialog()
    {
        if (dialogBusy || cHud.isPowerUpActive())
        {
            return;
        }
        dialogBusy = true;
        NGUITools.SetActiveSelf(refs.dialogBlocker, true);
        ActivateTween(refs.dlgNeedCoinsGroup);
        currentDialogId = mHudDialogs.DialogId.needCoins;
        // The analytics event carries the current coin balance as a string under the key "Coins".
        Dictionary<string, object> mydata = new Dictionary<string, object>();
        mydata.Add("Coins", cMasterPrefs.Instance.Coins.ToString());
        cAnalyticsInterface.UIOpen("More Coins UI Open", mydata);
    }    

    /// <summary>
    /// Both OnClose and CloseDialog only forward to DeactivateDialog, so a close from either entry
    /// point also replays the queue.
    /// </summary>
    public static void OnClose()
    {
        DeactivateDialog();        
    }

    public static void CloseDialog()
    {
        DeactivateDialog();
    }

    /// <summary>
    /// Closes the current dialog first, which clears dialogBusy and may open a queued dialog. It
    /// then sets both cUI fields to mainMenu before switching the active UI to the shop.
    /// </summary>
    public static void RedirectToCoinShop()
    {
        DeactivateDialog();
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        cUI.sender = cUI.UI.mainMenu;
        cUI.SetUI(cUI.UI.shop);
    }

    /// <summary>
    /// Shows a dialog group and replays its scale tween from the start over 0.2 seconds. The group
    /// must carry a TweenScale component, because GetComponent returns null otherwise and the next
    /// line would throw.
    /// </summary>
    private static void ActivateTween(GameObject dlgItem)
    {
        NGUITools.SetActive(dlgItem, true);
        TweenScale TSCale = dlgItem.GetComponent<TweenScale>();
        TSCale.enabled = true;
        TSCale.duration = 0.2f;
        // Reset sends the tween back to its start so the pop-in plays again each time the group is
        // reused.
        TSCale.Reset();
        // Registering the group is what lets DeactivateDialog hide it later.
        activeElements.Add(dlgItem);
    }

    private static void Activate(GameObject dlgItem)
    {
        NGUITools.SetActive(dlgItem, true);
    }

    /// <summary>
    /// The common close path. It hides every registered group and the main-menu blocker (only while
    /// the main menu is active), hides the shop blockers only if a dialog was busy, then clears
    /// dialogBusy and stops the fireworks. Last, it either returns to the instant karma id or
    /// replays the queue.
    /// </summary>
    private static void DeactivateDialog()
    {
        // Unity reports destroyed objects as null, so entries whose objects were destroyed are
        // skipped instead of being passed to SetActive.
        foreach (GameObject dialogItem in activeElements)
        {
            if (dialogItem != null)
            {
                NGUITools.SetActive(dialogItem, false);
            }
        }
        if (cUI.activeId == cUI.UI.mainMenu)
        {
            NGUITools.SetActiveSelf(refs.dialogBlocker, false);
        }
        // This must be read before dialogBusy is cleared below. ShowInternetRequiredDlg,
        // ShowVideoNotAvailableDlg and ShowRewardNotAvailableDlg set the flag, so their
        // freeShopDlgBlocker is hidden here.
        if (dialogBusy)
        {
            NGUITools.SetActive(permaRefs.shopDlgBlocker, false);
            NGUITools.SetActive(permaRefs.freeShopDlgBlocker, false);

        }
        // Clearing the flag before OpenQuedDlgIfAny runs lets the replayed Show method pass its
        // busy check and show instead of queueing again.
        dialogBusy = false;        
        cFireworks.StopFireworks();
        // showNeedPotionDialog is the only method here that sets this id. Closing that dialog sets
        // the id back to the instant karma dialog and leaves the queue untouched.
        if (currentDialogId == mHudDialogs.DialogId.needKarmaPotion)
        {
            currentDialogId = mHudDialogs.DialogId.intantKarmaDialog;
        }
        else
        {
            // The id is reset to none only when nothing was replayed; a replayed dialog sets its
            // own id.
            if (!OpenQuedDlgIfAny())
            {
                currentDialogId = mHudDialogs.DialogId.none;
            }
        }
        
    }

    /// <summary>
    /// Replays the oldest queued request, but only while the main menu is active and cUI is not in
    /// the middle of opening a UI. It returns true whenever an entry was taken off the queue,
    /// whether or not a dialog actually appeared.
    /// </summary>
    public static bool OpenQuedDlgIfAny()
    {
        bool retVal = false;
        // When any condition fails, the queue is left unchanged and false is returned, so
        // DeactivateDialog resets the id to none.
        if (qDialogs.Count > 0 && cUI.activeId == cUI.UI.mainMenu && !cUI.openingUI)
        {
            retVal = true;
            // The entry is removed only after its Show method has run. If that method queues again
            // (for example ShowUpdateDialog while a power-up is active), the new copy goes to the
            // back and the original is removed, so [update] stays [update].
            mHudDialogs iQdialog = qDialogs[0];
            if (iQdialog.id == mHudDialogs.DialogId.levelUp)
            {
                ShowLevelUpDialog(iQdialog.level);
            }
            else if (iQdialog.id == mHudDialogs.DialogId.zombie)
            {
                ShowZombieDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.FBConnectDialog)
            {
                ShowFBConnectDialog();
            }
		    else if (iQdialog.id == mHudDialogs.DialogId.welcomeBack)
            {
			    ShowWelcomeBackDialog (iQdialog.welcomeDialogInfo);
		    }
            else if (iQdialog.id == mHudDialogs.DialogId.hallofFameLogin)
            {
                ShowHallOfFameLoginDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.exitGame)
            {
                ShowExitGameDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.fbRetrieve)
            {
                ShowFbRetrieveDialog(iQdialog.level);
            }
            else if (iQdialog.id == mHudDialogs.DialogId.fbError)
            {
                ShowFBErrorDialog(iQdialog.message);
            }   
            else if (iQdialog.id == mHudDialogs.DialogId.eventRewardsCollect)
            {
                ShowEventRewardsCollectDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.eventGrantAWishRewardsCollect)
            {
                ShowGrantAWishEventRewardsCollectDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.eventBreakEggsRewardsCollect)
            {
                ShowBreakEggsEventRewardsCollectDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.adsConfirmationDialog)
            {
                ShowAdsConfirmationDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.FBPostScreenshotDlg)
            {
                ShowFbPostDialog(iQdialog.image , iQdialog.message);
            }
            else if (iQdialog.id == mHudDialogs.DialogId.TournamentLBDlg)
            {
                ShowTournamentLBDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.TournamentRewardDlg)
            {
                ShowTournamentRewardDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.TournamentJoiningDlg)
            {
                ShowTournamentJoiningDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.updateAvailable)
            {
                ShowUpdateDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.offerDialog)
            {
                ShowSpecialSaleOfferDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.bumperOfferDialog)
            {
                ShowBumberSaleOfferDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.EventOfferDialog)
            {
                ShowEventSaleOfferDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.starterPackSaleDialog)
            {
                ShowStarterPackOfferDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.rateUsDialog)
            {
                ShowRateUsDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.preRateUsDialog)
            {
                ShowPreRateUsDialog();
            }
            else if (iQdialog.id == mHudDialogs.DialogId.eventHiddenBoxAndPrizesCollect)
            {
                ShowHiddenBoxAndPrizesDialogue();
            }

            // An entry whose id matches no branch above is still removed here without showing
            // anything.
            qDialogs.RemoveAt(0);
        }
        // True means an entry was taken from the queue; it does not guarantee that a dialog is now
        // visible.
        return retVal;
    }

    /// <summary>
    /// Removes every queued request of the given type. A dialog of that type already on screen is
    /// not affected.
    /// </summary>
    public static void CancelDialogType(mHudDialogs.DialogId type)
    {
        // Matches are collected first because removing items from a List inside a foreach over it
        // throws InvalidOperationException.
        List<mHudDialogs> removalList = new List<mHudDialogs>();
        foreach (mHudDialogs iQdialog in qDialogs)
        {
            if (iQdialog.id == type)
            {
                removalList.Add(iQdialog);
            }
        }
        foreach (mHudDialogs iQdialog in removalList)
        {
            qDialogs.Remove(iQdialog);
        }
    }

    /// <summary>
    /// Uses the usual pattern: queue while busy or away from the main menu, otherwise raise the
    /// blocker, tween the group in and record the id.
    /// </summary>
    public static void ShowZombieDialog()
    {
        // Queued entries come back through OpenQuedDlgIfAny, which calls this method again once
        // the main menu is free.
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.zombie;
            qDialogs.Add(iQdialog);
        }
        else 
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.dlgZombieGroup);
            currentDialogId = mHudDialogs.DialogId.zombie;
        } 
    }

    public static void ShowFBConnectDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.FBConnectDialog;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.fbConnectDialog);
            currentDialogId = mHudDialogs.DialogId.FBConnectDialog;
        }
    }

    /// <summary>
    /// The level defaults to 1 and is stored in the queued entry, so a replay shows the same
    /// number.
    /// </summary>
    public static void ShowFbRetrieveDialog(int level = 1)
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.fbRetrieve;
            iQdialog.level = level;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            // The level is shown followed by a period; for example, 7 is shown as "7.".
            refs.fbRetriveLevel.text = level + ".";
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.fbRetriveDlgGroup);
            currentDialogId = mHudDialogs.DialogId.fbRetrieve;
        }
    }
	/// <summary>
	/// Updates the HUD coin text first in every case, then either queues the info or shows one of
	/// three variants. A valid tournament shows the tournament joining group. Otherwise a valid
	/// event with spin tokens shows the event welcome group, and all other cases show the standard
	/// summary with coins, regen limit, earnings, XP and spin tokens.
	/// </summary>
	public static void ShowWelcomeBackDialog(mWelcomeBackDialogInfo info)
    {
        // Runs before the busy check, so the coin text is refreshed even when the dialog itself is
        // postponed.
        cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		if (dialogBusy || cUI.activeId != cUI.UI.mainMenu) 
        {
			mHudDialogs iQdialog = new mHudDialogs();
			iQdialog.welcomeDialogInfo = info;
			iQdialog.id = mHudDialogs.DialogId.welcomeBack;
			qDialogs.Add(iQdialog);
		} else 
        {
            // This local variable hides the static refs for the rest of the block, so every
            // reference below comes from a fresh scene lookup.
            pUIHudDialogReferences refs = GameObject.Find("UIHudDialogReferences").GetComponent<pUIHudDialogReferences>();
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            // All three variants set currentDialogId to welcomeBack, even when the group shown is
            // the tournament joining dialog.
            if (cTournamentController.IsTournamentValid())
            {
                ActivateTween(refs.tournamentJoiningDialog);
                currentDialogId = mHudDialogs.DialogId.welcomeBack;
            }
            else
            {

                // This variant needs both a valid event and at least one spin token; a valid event
                // with zero tokens falls through to the standard summary.
                if (cEventsManager.IsEventValid() && (info.spinTokensToAward > 0))
                {
                    gSimulation.dailySpinTokenAwardCount = info.spinTokensToAward;
                    //show event welcome back dlg;
                    ActivateTween(refs.eventWelcomeDlg);
                    currentDialogId = mHudDialogs.DialogId.welcomeBack;
                    cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
                }
                else
                {
                    ActivateTween(refs.welcomeDialogGroup);
                    refs.currentCoins.text = info.currentCoins.ToString();
                    refs.goldbarsWelcomeBack.text = cMasterPrefs.Instance.GoldBars.ToString();
                    refs.bucksWelcomeBack.text = cMasterPrefs.Instance.Dollars.ToString();

                    refs.regenLimit.text = info.regenLimit.ToString();
                    refs.earnedCoins.text = info.earnedCoins.ToString();
                    // Zero or negative earnings replace the number with "Maxed out".
                    if (info.earnedCoins <= 0)
                    {
                        refs.earnedCoins.text = "Maxed out";
                    }
                    refs.xpToNextLevel.text = info.xpToNextLevel.ToString();
                    // At level 999 the XP label shows "Maxed out" instead of the value from info.
                    if (cMasterPrefs.Instance.Level == 999)
                    {
                        refs.xpToNextLevel.text = "Maxed out";
                    }
                    refs.level.text = info.level.ToString();

                    // With tokens and a valid event, the spin reward widget stays hidden and the
                    // event reward button flag is set instead. Without an event, the count is
                    // shown with an "x" prefix, so 3 becomes "x3". In either case the no-reward
                    // widget is hidden.
                    if (info.spinTokensToAward > 0)
                    {
                        if (cEventsManager.IsEventValid())
                        {
                            refs.spin_reward.SetActive(false);
                            cMasterPrefs.Instance.ShouldShowEventRewardBtn = true;
                            cHud.UpdateBottomRightBtns();
                        }
                        else
                        {
                            refs.spin_reward.SetActive(true);
                            refs.spinCountLbl.text = "x" + info.spinTokensToAward;
                        }
                        NGUITools.SetActive(refs.spin_no_reward, false);
                    }
                    else
                    {
                        NGUITools.SetActive(refs.spin_reward, false);
                        NGUITools.SetActive(refs.spin_no_reward, true);
                    }
                }
            }
            // This part runs for all three variants: incentive coins are reset, the id is set, and
            // the token count is stored. The store repeats the one made in the event branch.
            gSimulation.incentiveCoins = 0;
            currentDialogId = mHudDialogs.DialogId.welcomeBack;
            gSimulation.dailySpinTokenAwardCount = info.spinTokensToAward;
            cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			
        }
	}

    /// <summary>
    /// Also queues while a power-up is active. The power-up check lets a dialog wait in the queue
    /// rather than be dropped, and it can be shown later once the main menu is free.
    /// </summary>
    public static void ShowUpdateDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.updateAvailable;

            qDialogs.Add(iQdialog);
        }
        else 
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.updateDialogGroup);
            currentDialogId = mHudDialogs.DialogId.updateAvailable;
        }        
    }

    /// <summary>
    /// Uses the same queue-or-show rules as ShowUpdateDialog, including the power-up check, for the
    /// special sale offer group.
    /// </summary>
    public static void ShowSpecialSaleOfferDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.offerDialog;

            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.specialSaleOffer);
            currentDialogId = mHudDialogs.DialogId.offerDialog;
        }        
    }

    /// <summary>
    /// Uses the same rules again for the bumper sale offer group.
    /// </summary>
    public static void ShowBumberSaleOfferDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.bumperOfferDialog;

            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.bumperSaleOffer);
            currentDialogId = mHudDialogs.DialogId.bumperOfferDialog;
        }
    }

    /// <summary>
    /// Opens the instant karma dialog directly, whatever dialogBusy holds, and marks its tutorial
    /// step done. It tweens the group by hand with its own blocker and does not register it in
    /// activeElements, so CloseInstantKarmaDialog hides it explicitly. It then dresses the power
    /// buttons for the current table and refreshes the buy button.
    /// </summary>
    public static void ShowInstantKarmaDialog()
    {
        NGUITools.SetActive(cHud.refs.tutorialArrowKarma, false);
        cTutorialData.MarkTutorialStepComplete(TutorialSteps.tStepKarmaPortion);
        // Setting the flag makes queue-aware dialogs wait while this dialog is open.
        dialogBusy = true;
        currentDialogId = mHudDialogs.DialogId.intantKarmaDialog;
        cHudDialogs.refs.instantKarmaCount.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
        cHudDialogs.refs.freeInstantKarmaCount.text = cMasterPrefs.Instance.InstantKarmaFreeTries.ToString();

        // The group must be active before its TweenScale is enabled and reset, so that the
        // 0.2-second pop-in plays from the start.
        NGUITools.SetActive(refs.instantKarmaDialogGroup, true);
        TweenScale TSCale = refs.instantKarmaDialogGroup.GetComponent<TweenScale>();
        NGUITools.SetActive(refs.instantKarmaDlgBlocker, true);
        TSCale.enabled = true;
        TSCale.duration = 0.2f;
        TSCale.Reset();
        // Only the ocean and jungle table ids change the buttons; any other table keeps the
        // buttons as they are.
        switch (cMasterPrefs.Instance.TableId)
        {
            case gConstants.cOceanTableId:
                ShowCarnivalTablePowers();
                break;
            case gConstants.cJungleTableId:
                ShowVodoTablePowers();
                SetPowerupInstantKarmaButton();
                break;
        }
        // Runs last so the buy button reflects the potion count displayed above.
        UpdateKarmaDlgBuyBtn();
        
    }

    /// <summary>
    /// Shows the buy button when the instant karma count is exactly 0, and otherwise shows the
    /// count object. It returns early when refs or the count object is missing, so it can be called
    /// before Initialize or when that object is absent.
    /// </summary>
    public static void UpdateKarmaDlgBuyBtn()
    {
        if (cHudDialogs.refs == null || cHudDialogs.refs.instantKarmaDlgCount == null)
            return;
        // Only 0 counts as empty; any other value, including a negative one, shows the count.
        if (cMasterPrefs.Instance.InstantKarmaCount == 0)
        {
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaDlgCount, false);
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaBuyBtn, true);
        }
        else
        {
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaBuyBtn, false);
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaDlgCount, true);
        }        
    }

    /// <summary>
    /// Shown on top of the instant karma dialog. It does not change dialogBusy or activeElements,
    /// and CloseKarmaPowerLockedDialog sets the id back to the instant karma dialog.
    /// </summary>
    public static void ShowKarmaPowerLockedDialog()
    {
        NGUITools.SetActive(refs.instantKarmaPowerLockedDialogGroup, true);
        // The TweenScale is looked up among the children here, not on the group itself as
        // ActivateTween does.
        TweenScale TSCale = refs.instantKarmaPowerLockedDialogGroup.GetComponentInChildren<TweenScale>();
        TSCale.enabled = true;
        TSCale.duration = 0.2f;
        TSCale.Reset();
        currentDialogId = mHudDialogs.DialogId.karmaPowerLocked;
    }

    public static void CloseKarmaPowerLockedDialog()
    {
        NGUITools.SetActive(refs.instantKarmaPowerLockedDialogGroup, false);
        currentDialogId = mHudDialogs.DialogId.intantKarmaDialog;
    }

    /// <summary>
    /// Refreshes the potion count label and switches between the count label's own GameObject and
    /// the buy button. That is a different object from the instantKarmaDlgCount that
    /// UpdateKarmaDlgBuyBtn toggles. It then has the AdsOnInstantKarmaDlg component on the dialog
    /// group refresh itself.
    /// </summary>
    public static void UpdateInstantKarmaDialogCurrency()
    {
        cHudDialogs.refs.instantKarmaCount.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
        // A count above zero shows the label and hides the buy button; zero or less does the
        // reverse.
        if(cMasterPrefs.Instance.InstantKarmaCount > 0)
        {
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaBuyBtn,false);
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaCount.gameObject,true);
        }else
        {
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaBuyBtn,true);
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaCount.gameObject,false);
        }
        // The dialog group must carry AdsOnInstantKarmaDlg, because GetComponent returns null
        // otherwise and this call would throw.
        cHudDialogs.refs.instantKarmaDialogGroup.GetComponent<AdsOnInstantKarmaDlg>().UpdateDialog();
    }

    /// <summary>
    /// Ocean-table buttons. Quest card 4 switches between the tornado lock and unlock buttons.
    /// Cards 1, 3 and 2 each give the cannon, dozer or shield button its super sprite. Buttons
    /// whose card is not revealed keep whatever sprites they already have.
    /// </summary>
    public static void ShowCarnivalTablePowers() 
    {
        // SetActiveSelf toggles only these objects and leaves their children's own active flags
        // unchanged.
        if (cQuestData.IsQuestCardRevealed(4))
        {
            NGUITools.SetActiveSelf(refs.tornadoUnLockBtn, true);
            NGUITools.SetActiveSelf(refs.tornadoLockBtn, false);
        }
        else
        {
            NGUITools.SetActiveSelf(refs.tornadoUnLockBtn, false);
            NGUITools.SetActiveSelf(refs.tornadoLockBtn, true);
        }
        // The same sprite is used for the normal, hover and pressed states, so the button looks
        // the same whatever its state.
        if (cQuestData.IsQuestCardRevealed(1))
        {
            // Child 0 of each button is assumed to hold the visible UISprite; MakePixelPerfect
            // resizes it to the new sprite's native size.
            UIImageButton btn = cHudDialogs.refs.instantKarmaCannonBtn.GetComponent<UIImageButton>();
            btn.normalSprite = "super_coin_cannon_IK";
            btn.hoverSprite = "super_coin_cannon_IK";
            btn.pressedSprite = "super_coin_cannon_IK";
            (cHudDialogs.refs.instantKarmaCannonBtn.transform.GetChild(0)).GetComponent<UISprite>().spriteName = "super_coin_cannon_IK";
            (cHudDialogs.refs.instantKarmaCannonBtn.transform.GetChild(0)).GetComponent<UISprite>().MakePixelPerfect();
            // Turning the object off and then on sends it through Unity's disable and enable
            // callbacks, which gives its components a chance to pick up the new sprite names.
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaCannonBtn, false);
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaCannonBtn, true);
        }
        if (cQuestData.IsQuestCardRevealed(3))
        {
            UIImageButton btn = cHudDialogs.refs.instantKarmaDozerBtn.GetComponent<UIImageButton>();
            btn.normalSprite = "super_mega_dozer_instantkarma";
            btn.hoverSprite = "super_mega_dozer_instantkarma";
            btn.pressedSprite = "super_mega_dozer_instantkarma";
            (cHudDialogs.refs.instantKarmaDozerBtn.transform.GetChild(0)).GetComponent<UISprite>().spriteName = "super_mega_dozer_instantkarma";
            (cHudDialogs.refs.instantKarmaDozerBtn.transform.GetChild(0)).GetComponent<UISprite>().MakePixelPerfect();
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaDozerBtn, false);
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaDozerBtn, true);
        }
        if (cQuestData.IsQuestCardRevealed(2))
        {
            UIImageButton btn = cHudDialogs.refs.instantKarmaShieldBtn.GetComponent<UIImageButton>();
            btn.normalSprite = "super_coin_shield_IK";
            btn.hoverSprite = "super_coin_shield_IK";
            btn.pressedSprite = "super_coin_shield_IK";
            (cHudDialogs.refs.instantKarmaShieldBtn.transform.GetChild(0)).GetComponent<UISprite>().spriteName = "super_coin_shield_IK";
            (cHudDialogs.refs.instantKarmaShieldBtn.transform.GetChild(0)).GetComponent<UISprite>().MakePixelPerfect();
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaShieldBtn, false);
            NGUITools.SetActive(cHudDialogs.refs.instantKarmaShieldBtn, true);
        }
    }

    /// <summary>
    /// Jungle-table buttons, set in two passes. The first pass picks a free-try or locked overlay
    /// for each of the four powers from the free-try count and that power's flag. The second pass,
    /// for each power whose quest card is revealed, clears both overlays. Running the second pass
    /// last makes a revealed card override the first pass: a dozer whose flag is set is marked
    /// locked, then unlocked if its card is revealed.
    /// </summary>
    public static void ShowVodoTablePowers() 
    {
        // With free tries left, a power whose flag is false gets the free-try overlay and a power
        // whose flag is true is locked.
        if (cMasterPrefs.Instance.InstantKarmaFreeTries > 0)
        {
            if (!cMasterPrefs.Instance.InstantKarmaFreeTryMegaDozer)
            {
                UpdateBtnFreeTryState(cHudDialogs.refs.instantKarmaDozerBtn);
            }
            else
            {
                UpdateBtnLockedState(refs.instantKarmaDozerBtn);
            }

            if (!cMasterPrefs.Instance.InstantKarmaFreeTryGumBall)
            {
                UpdateBtnFreeTryState(cHudDialogs.refs.instantKarmaCannonBtn);
            }
            else
            {
                UpdateBtnLockedState(refs.instantKarmaCannonBtn);
            }

            if (!cMasterPrefs.Instance.InstantKarmaFreeTryCandyWalls)
            {
                UpdateBtnFreeTryState(cHudDialogs.refs.instantKarmaShieldBtn);
            }
            else
            {
                UpdateBtnLockedState(refs.instantKarmaShieldBtn);
            }

            if (!cMasterPrefs.Instance.InstantKarmaFreeTryCocaWind)
            {
                UpdateBtnFreeTryState(cHudDialogs.refs.instantTornadoBtn);
            }
            else
            {
                UpdateBtnLockedState(refs.instantTornadoBtn);
            }
        }
        else
        {
            UpdateBtnLockedState(refs.instantKarmaDozerBtn);
            UpdateBtnLockedState(refs.instantKarmaCannonBtn);
            UpdateBtnLockedState(refs.instantKarmaShieldBtn);
            UpdateBtnLockedState(refs.instantTornadoBtn);
            // With no free tries left, every button is locked and the free-tries counter is
            // hidden.
            refs.instantKarmaFreeTries.SetActive(false);
        }

        // A revealed card hides both the Locked and FreeTry overlays on that button.
        if (cQuestData.IsQuestCardRevealed(cQuestData.gumBallUnlockQuestCard))
        {
            UpdateBtnLockState(refs.instantKarmaCannonBtn);
        }
        if (cQuestData.IsQuestCardRevealed(cQuestData.megaDozerMonkeyUnlockQuestCard))
        {
            UpdateBtnLockState(refs.instantKarmaDozerBtn);
        }
        if (cQuestData.IsQuestCardRevealed(cQuestData.candyWallsUnlockQuestCard))
        {
            UpdateBtnLockState(refs.instantKarmaShieldBtn);
        }
        if (cQuestData.IsQuestCardRevealed(cQuestData.cocaCocaUnlockQuestCard))
        {
            UpdateBtnLockState(refs.instantTornadoBtn);
        }
    }



    /// <summary>
    /// Jungle-table super sprites: card 41 changes the cannon button, 51 the dozer button and 61
    /// the shield button. Each check is independent of the others.
    /// </summary>
    private static void SetPowerupInstantKarmaButton()
    {
        if (cQuestData.IsQuestCardRevealed(41)) 
        {
            SetSuperPowerBtns(refs.instantKarmaCannonBtn, kSuperPharaohMagicSprite);
        }
        if (cQuestData.IsQuestCardRevealed(51)) 
        {
            SetSuperPowerBtns(refs.instantKarmaDozerBtn, kSuperMegaDozerSprite);
        }
        if (cQuestData.IsQuestCardRevealed(61)) 
        {
            SetSuperPowerBtns(refs.instantKarmaShieldBtn, kSuperDozerWallSprite);
        }
    }

    /// <summary>
    /// Replaces the sprite at the BG/Background path under the button and resizes it to the new
    /// sprite's native size. A missing child makes the lookup return null, and the next member
    /// access would then throw.
    /// </summary>
    private static void SetSuperPowerBtns(GameObject btnRef, string SpriteName)
    {
        GameObject gBG = btnRef.transform.FindChild("BG").gameObject;
        gBG.transform.FindChild("Background").GetComponent<UISprite>().spriteName = SpriteName;
        gBG.transform.FindChild("Background").GetComponent<UISprite>().MakePixelPerfect();
    }

    /// <summary>
    /// Hides both overlays to show the power as unlocked. Each of the three state helpers expects
    /// children named "Locked" and "FreeTry".
    /// </summary>
    private static void UpdateBtnLockState(GameObject btnRef)
    {
        btnRef.transform.Find("Locked").gameObject.SetActive(false);
        btnRef.transform.Find("FreeTry").gameObject.SetActive(false);
    }

    /// <summary>
    /// The FreeTry overlay is shown only while free tries remain; with none left, only Locked is
    /// hidden and FreeTry keeps its current state.
    /// </summary>
    private static void UpdateBtnFreeTryState(GameObject btnRef)
    {
        if (cMasterPrefs.Instance.InstantKarmaFreeTries > 0)
        {
            btnRef.transform.Find("FreeTry").gameObject.SetActive(true);
        }
        btnRef.transform.Find("Locked").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the Locked overlay and hides FreeTry.
    /// </summary>
    private static void UpdateBtnLockedState(GameObject btnRef)
    {
        btnRef.transform.Find("Locked").gameObject.SetActive(true);
        btnRef.transform.Find("FreeTry").gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Hides the instant karma group and its blocker, refreshes the HUD potion count, and then runs
    /// the common close path so queued dialogs can follow.
    /// </summary>
    public static void CloseInstantKarmaDialog()
    {
        // Clearing the flag before DeactivateDialog means the shop-blocker branch there is skipped
        // for this dialog.
        dialogBusy = false;
        NGUITools.SetActive(refs.instantKarmaDlgBlocker, false);
        NGUITools.SetActive(refs.instantKarmaDialogGroup, false);
        cHud.UpdatePotionCount();
        DeactivateDialog();
    }

    /// <summary>
    /// Shows the need-potion group without a tween or blocker and registers it for
    /// DeactivateDialog. Its id makes that close return to the instant karma dialog instead of
    /// replaying the queue.
    /// </summary>
    public static void showNeedPotionDialog()
    {
        dialogBusy = true;
        NGUITools.SetActive(refs.needPotionDlgGroup, true);
        activeElements.Add(refs.needPotionDlgGroup);
        currentDialogId = mHudDialogs.DialogId.needKarmaPotion;
    }

    /// <summary>
    /// Shown only on the main menu; elsewhere the request is dropped, not queued. dialogBusy is not
    /// checked.
    /// </summary>
    public static void ShowLeaderboardNotAvailableDlg()
    {
        if(cUI.activeId == cUI.UI.mainMenu)
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker,true);
            ActivateTween(refs.leaderboardDlgGroup);
            currentDialogId = mHudDialogs.DialogId.leaderBoardNotAvailable;
        }
    }

    /// <summary>
    /// Uses the permanent UI, so it can appear over any screen. The busy flag it sets makes
    /// DeactivateDialog hide freeShopDlgBlocker.
    /// </summary>
    public static void ShowInternetRequiredDlg()
    {
        dialogBusy = true;
        NGUITools.SetActive(permaRefs.freeShopDlgBlocker, true);
        ActivateTween(permaRefs.internetAvailableDlgGroup);
        currentDialogId = mHudDialogs.DialogId.internetRequired;
    }

    /// <summary>
    /// Shares its group with ShowRewardNotAvailableDlg. Here the tween is reset and played forward
    /// directly, and the group is not registered in activeElements.
    /// </summary>
    public static void ShowVideoNotAvailableDlg()
    {
        dialogBusy = true;
        NGUITools.SetActive(permaRefs.freeShopDlgBlocker, true);
        NGUITools.SetActive(permaRefs.FreeShopAdsNotAvailableDlgGrp, true);
        // The group must carry a TweenScale, because GetComponent returns null otherwise and the
        // next line would throw.
        TweenScale TWScale = permaRefs.FreeShopAdsNotAvailableDlgGrp.GetComponent<TweenScale>();
        TWScale.Reset();
        TWScale.Play(true);
        currentDialogId = mHudDialogs.DialogId.videoNotAvailable;
    }

    /// <summary>
    /// Same group and blocker as ShowVideoNotAvailableDlg, but shown through ActivateTween, so
    /// DeactivateDialog hides the group as well.
    /// </summary>
    public static void ShowRewardNotAvailableDlg()
    {
        dialogBusy = true;
        NGUITools.SetActive(permaRefs.freeShopDlgBlocker, true);
        ActivateTween(permaRefs.FreeShopAdsNotAvailableDlgGrp);
        currentDialogId = mHudDialogs.DialogId.rewardNotAvailable;
    }
    //includes 'lock screen, with animation...' and his counterpart used in specific sittuations
    public static void EnableWaiter()
    {      
        cLoadingView.Show();        
    }

    /// <summary>
    /// Hides the loading view. In SceneQuest it first sets the jigsaw camera's event mask to the
    /// single bit for the UIQuest layer; for example, layer 12 gives 1 &lt;&lt; 12 = 4096.
    /// </summary>
    public static void DisableWaiter()
    {
        if(Application.loadedLevelName == "SceneQuest")
        {
            cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");
        }
        cLoadingView.Hide();
    }

    /// <summary>
    /// Each of the purchase message methods below raises the shop blocker and purchase group, turns
    /// off all four messages, turns on one, and hides the loading view.
    /// </summary>
    public static void ShowEnableIOSPaymentsDialog()
    {
        NGUITools.SetActive(permaRefs.shopDlgBlocker ,true);
        NGUITools.SetActive(permaRefs.purchaseDlgGroup, true);
        // Clearing all four messages first ensures only the message enabled next is visible,
        // whichever one a previous call left on.
        DisableAllText();
        NGUITools.SetActive(permaRefs.purchaseTxtSettings, true);
        cLoadingView.Hide();
    }

    public static void ShowNetworkDialog()
    {
        NGUITools.SetActive(permaRefs.shopDlgBlocker, true);
        NGUITools.SetActive(permaRefs.purchaseDlgGroup, true);
        DisableAllText();
        NGUITools.SetActive(permaRefs.purchaseTxtInternet, true);
        cLoadingView.Hide();
    }

    public static void ShowGoogleLoginError()
    {
        NGUITools.SetActive(permaRefs.shopDlgBlocker, true);
        NGUITools.SetActive(permaRefs.purchaseDlgGroup, true);
        DisableAllText();
        NGUITools.SetActive(permaRefs.purchaseTxtLoginGoogle, true);
        cLoadingView.Hide();
    }

    /// <summary>
    /// On gSimulation.Platform.Amazon, only the loading view is hidden and no error dialog appears.
    /// </summary>
    public static void ShowErrorDialog()
    {
        if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            cLoadingView.Hide();
            return;
        }
        NGUITools.SetActive(permaRefs.shopDlgBlocker, true);
        NGUITools.SetActive(permaRefs.purchaseDlgGroup, true);
        cLoadingView.Hide();
        DisableAllText();
        NGUITools.SetActive(permaRefs.purchaseTxtError, true);
    }

    /// <summary>
    /// Follows the usual queue-or-show pattern for the hall of fame login group.
    /// </summary>
    public static void ShowHallOfFameLoginDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.hallofFameLogin;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.hallOfFameLoginDlgGroup);
            currentDialogId = mHudDialogs.DialogId.hallofFameLogin;
        }
    }

    /// <summary>
    /// Queues only while busy. Unlike most dialogs here, it can open when the main menu is not the
    /// active UI.
    /// </summary>
    public static void ShowExitGameDialog()
    {
        if (dialogBusy)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.exitGame;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.exitGameDlgGroup);
            currentDialogId = mHudDialogs.DialogId.exitGame;
        }
    }

    /// <summary>
    /// Reuses the FB error group as a loading notice: the label is moved up to y = 25, the OK
    /// button is hidden and the loading animation is shown. It is dropped away from the main menu
    /// or when the group is missing, and it leaves dialogBusy unchanged.
    /// </summary>
    public static void ShowFBLoadingDialog()
    {
        if (cUI.activeId != cUI.UI.mainMenu || refs.fbLoadinglgGroup == null)
        {
            return;
        }
        // "\n" splits the text over two lines in the label.
        refs.fbError.text = "Connecting to \n Facebook!";
        refs.fbError.transform.localPosition = new Vector3(refs.fbError.transform.localPosition.x, 25, refs.fbError.transform.localPosition.z);
        ActivateTween(refs.fbLoadinglgGroup);
        NGUITools.SetActiveSelf(refs.dialogBlocker, true);
        NGUITools.SetActiveSelf(refs.fbDlgOKBtn, false);
        NGUITools.SetActiveSelf(refs.fbDlgLoadingAnim, true);
        // The loading notice uses the fbError id, which is the same id ShowFBErrorDialog sets.
        currentDialogId = mHudDialogs.DialogId.fbError;
    }

    /// <summary>
    /// Puts the error text and title into the shared FB group, moves the label to y = -10, and
    /// shows the OK button instead of the loading animation. Because the loading notice leaves
    /// dialogBusy unset, an error can replace it in place.
    /// </summary>
    public static void ShowFBErrorDialog(string text, string titleText = "Error!")
    {
        // Because of this early return, a request made away from the main menu is dropped, and
        // only dialogBusy can send it to the queue.
        if (cUI.activeId != cUI.UI.mainMenu)
            return;
        // A queued entry keeps the message but not the title, so a replay always shows the default
        // "Error!" title.
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.fbError;
            iQdialog.message = text;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            refs.fbError.text = text;
            refs.fbErrorTitle.text = titleText;
            refs.fbError.transform.localPosition = new Vector3(refs.fbError.transform.localPosition.x, -10, refs.fbError.transform.localPosition.z);
            ActivateTween(refs.fbLoadinglgGroup);
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            NGUITools.SetActiveSelf(refs.fbDlgOKBtn, true);
            NGUITools.SetActiveSelf(refs.fbDlgLoadingAnim, false);
            currentDialogId = mHudDialogs.DialogId.fbError;
        }
    }

    /// <summary>
    /// Hides the blocker and the FB group, checking each for null first. It changes only
    /// visibility: dialogBusy, currentDialogId and the queue are left as they are.
    /// </summary>
    public static void CloseFBDlg()
    {
        if(refs != null && refs.dialogBlocker != null)
        {
            NGUITools.SetActiveSelf(refs.dialogBlocker, false);
        }
        if(refs != null && refs.fbLoadinglgGroup != null)
        {
            NGUITools.SetActiveSelf(refs.fbLoadinglgGroup, false);
        }
    }

    /// <summary>
    /// Hides all four purchase messages.
    /// </summary>
    private static void DisableAllText()
    {
        NGUITools.SetActive(permaRefs.purchaseTxtLoginGoogle, false);
        NGUITools.SetActive(permaRefs.purchaseTxtError, false);
        NGUITools.SetActive(permaRefs.purchaseTxtInternet, false);
        NGUITools.SetActive(permaRefs.purchaseTxtSettings, false);
    }

    /// <summary>
    /// Resets the purchase group's tween so its next appearance plays from the start, hides the
    /// blocker and group, restores the quest camera mask in SceneQuest as DisableWaiter does, and
    /// hides the loading view.
    /// </summary>
    public static void ClosePurchaseDialog()
    {
        ResetTween(permaRefs.purchaseDlgGroup);
        NGUITools.SetActive(permaRefs.shopDlgBlocker ,false);
        NGUITools.SetActive(permaRefs.purchaseDlgGroup, false);
        if (Application.loadedLevelName == "SceneQuest")
        {
            cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");
        }
        cLoadingView.Hide();
    }

    public static void HideEventRewardsCollectDialog()
    {
        // Clearing the flag before CloseDialog means DeactivateDialog skips hiding the shop
        // blockers.
        dialogBusy = false;
        CloseDialog();
        // DeactivateDialog hides this blocker only while the main menu is active; this line hides
        // it on any screen.
        NGUITools.SetActiveSelf(refs.dialogBlocker, false);
    }

    /// <summary>
    /// Opens the change-upcoming-prize dialog right away, without queueing. It borrows the instant
    /// karma blocker and has cuUpcomingPrize fill the panel after the tween starts.
    /// </summary>
    public static void ShowChangeUpcomingDialog()
    {
        NGUITools.SetActive(cHud.refs.tutorialArrow, false);
        dialogBusy = true;
        // SetActiveSelf raises this blocker without changing its children's own active flags.
        NGUITools.SetActiveSelf(refs.instantKarmaDlgBlocker, true);
        ActivateTween(refs.changeUpcomingPrizeDlg);
        // The group must carry a cuUpcomingPrize component, because GetComponent returns null
        // otherwise and this call would throw.
        refs.changeUpcomingPrizeDlg.GetComponent<cuUpcomingPrize>().Show();
        currentDialogId = mHudDialogs.DialogId.changeUpcomingPrize;
        cAnalyticsInterface.UIOpen("Next Prize UI Open", null);
    }

    /// <summary>
    /// Hides the prize dialog and blocker and clears both flags. It does not replay queued dialogs.
    /// </summary>
    public static void HideChangeUpcomingDialog()
    {
        dialogBusy = false;
        isOfferDialogBeingShown = false;
        NGUITools.SetActive(refs.changeUpcomingPrizeDlg, false);
        NGUITools.SetActive(refs.instantKarmaDlgBlocker, false);
        // The id is reset directly, without running DeactivateDialog.
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// Opens the special offer group by hand with the instant karma blocker, without queueing or
    /// registering it, and sets isOfferDialogBeingShown.
    /// </summary>
    public static void ShowSpecialOfferDialog()
    {
        dialogBusy = true;
        isOfferDialogBeingShown = true;
        NGUITools.SetActive(refs.specialOfferDlgGroup, true);
        // GetComponentInChildren searches only active objects by default, so the group is
        // activated first; the close button's collider is then enabled so it receives clicks.
        refs.specialOfferDlgGroup.GetComponentInChildren<eSpecialOfferCloseClick>().gameObject.GetComponent<Collider>().enabled = true;
        TweenScale TSCale = refs.specialOfferDlgGroup.GetComponent<TweenScale>();
        NGUITools.SetActive(refs.instantKarmaDlgBlocker, true);
        TSCale.enabled = true;
        TSCale.duration = 0.2f;
        TSCale.Reset();
    }

    /// <summary>
    /// Set to true only by ShowSpecialOfferDialog; HideSpecialOfferDialog and
    /// HideChangeUpcomingDialog clear it.
    /// </summary>
    public static bool isOfferDialogBeingShown = false;
    public static void HideSpecialOfferDialog()
    {
        dialogBusy = false;
        isOfferDialogBeingShown = false;
        NGUITools.SetActive(refs.specialOfferDlgGroup, false);
        NGUITools.SetActive(refs.instantKarmaDlgBlocker, false);
    }

    /// <summary>
    /// Rewinds the object's scale tween and re-enables it; the object must carry a TweenScale.
    /// </summary>
    private static void ResetTween(GameObject obj)
    {
        TweenScale TSCale = obj.GetComponent<TweenScale>();
        TSCale.Reset();
        TSCale.enabled = true;
    }

    /// <summary>
    /// Queues only while busy. When shown, the group appears without a tween and is not registered,
    /// so HideAdsConfirmationDialog hides it explicitly.
    /// </summary>
    public static void ShowAdsConfirmationDialog()
    {
        if (dialogBusy)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.adsConfirmationDialog;

            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            // The group and blocker are switched on directly, without a tween, so the dialog
            // appears at once.
            NGUITools.SetActive(refs.AdsConfirmationDlg, true);
            NGUITools.SetActive(refs.dialogBlocker, true);
            currentDialogId = mHudDialogs.DialogId.adsConfirmationDialog;
        }
    }

    /// <summary>
    /// Clears the flag and id but does not call OpenQuedDlgIfAny, so queued dialogs wait for a
    /// later close that does.
    /// </summary>
    public static void HideAdsConfirmationDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.AdsConfirmationDlg, false);
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }


    /// <summary>
    /// Follows the same untweened queue-or-show rules as the ads confirmation dialog.
    /// </summary>
    public static void ShowRateUsDialog()
    {
        if (dialogBusy)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.rateUsDialog;

            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActive(refs.RateUsDlg, true);
            NGUITools.SetActive(refs.dialogBlocker, true);
            currentDialogId = mHudDialogs.DialogId.rateUsDialog;
        }
    }

    /// <summary>
    /// Like HideAdsConfirmationDialog, it does not replay the queue.
    /// </summary>
    public static void HideRateUsDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.RateUsDlg, false);
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// Follows the same untweened queue-or-show rules for the pre-rate-us group.
    /// </summary>
    public static void ShowPreRateUsDialog()
    {
        if (dialogBusy)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.preRateUsDialog;

            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActive(refs.PreRateUsDlg, true);
            NGUITools.SetActive(refs.dialogBlocker, true);
            currentDialogId = mHudDialogs.DialogId.preRateUsDialog;
        }
    }

    public static void HidePreRateUsDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.PreRateUsDlg, false);
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// Shows at once whatever dialogBusy holds, and never queues.
    /// </summary>
    public static void ShowFeedbackDialog()
    {
        dialogBusy = true;
        NGUITools.SetActive(refs.FeedbackDlg, true);
        NGUITools.SetActive(refs.dialogBlocker, true);
        currentDialogId = mHudDialogs.DialogId.feedbackDialog;
    }

    public static void HideFeedbackDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.FeedbackDlg, false);
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// Chooses the reward dialog from the current event reward type; any other type shows nothing.
    /// </summary>
    public static void ShowEventRewardsCollectDialog()
    {
        if (cEventsManager.GetEventRewardType() == cEventsManager.EventRewardType.GrantAWish)
        {
            ShowGrantAWishEventRewardsCollectDialog();
        }
        else if (cEventsManager.GetEventRewardType() == cEventsManager.EventRewardType.BreakEggs)
        {
            ShowBreakEggsEventRewardsCollectDialog();
        }
        else if (cEventsManager.GetEventRewardType() == cEventsManager.EventRewardType.PrizesAndHiddenBox)
        {
            ShowHiddenBoxAndPrizesDialogue();
        }
    }

    /// <summary>
    /// Queues only while busy. When shown, it plays the wheelMega sound and tweens the group in.
    /// </summary>
    public static void ShowGrantAWishEventRewardsCollectDialog()
    {
        if (dialogBusy)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.eventGrantAWishRewardsCollect;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            cAudio.PlaySound(cAudio.Sound.wheelMega);
            ActivateTween(refs.GrantAWishEventRewardDlg);
            currentDialogId = mHudDialogs.DialogId.eventGrantAWishRewardsCollect;
        }
    }

    /// <summary>
    /// Unlike the rate-us and offer hide methods, it replays the queue after clearing the flag and
    /// id.
    /// </summary>
    public static void HideGrantAWishEventRewardsCollectDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.dialogBlocker, false);
        NGUITools.SetActive(refs.GrantAWishEventRewardDlg, false);
        currentDialogId = mHudDialogs.DialogId.none;
        // The return value is ignored; the id stays none when nothing was replayed.
        OpenQuedDlgIfAny();
    }

    /// <summary>
    /// Follows the same rules as the grant-a-wish dialog and also sets up the eggs once the group
    /// is shown.
    /// </summary>
    public static void ShowBreakEggsEventRewardsCollectDialog()
    {
        if (dialogBusy)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.eventBreakEggsRewardsCollect;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            cAudio.PlaySound(cAudio.Sound.wheelMega);
            ActivateTween(refs.BreakEggsEventRewardsDlg);
            currentDialogId = mHudDialogs.DialogId.eventBreakEggsRewardsCollect;
            // Runs after ActivateTween, so the egg setup works on an already active group.
            cBreakEggs.InitEggs();
        }
    }

    /// <summary>
    /// Clears the flag and id and then replays the queue, as the grant-a-wish hide does.
    /// </summary>
    public static void HideBreakEggsEventRewardsCollectDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.dialogBlocker, false);
        NGUITools.SetActive(refs.BreakEggsEventRewardsDlg, false);
        currentDialogId = mHudDialogs.DialogId.none;
        OpenQuedDlgIfAny();
    }

    /// <summary>
    /// Follows the same busy-only queueing and wheelMega sound for the hidden-box-and-prizes group.
    /// </summary>
    public static void ShowHiddenBoxAndPrizesDialogue()
    {
        if (dialogBusy)
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.eventHiddenBoxAndPrizesCollect;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            cAudio.PlaySound(cAudio.Sound.wheelMega);
            ActivateTween(refs.HiddenBoxAndPrizesDlg);
            currentDialogId = mHudDialogs.DialogId.eventHiddenBoxAndPrizesCollect;
        }
    }

    /// <summary>
    /// Clears the flag and id and then replays the queue.
    /// </summary>
    public static void HideHiddenBoxAndPrizesDialogue()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.dialogBlocker, false);
        NGUITools.SetActive(refs.HiddenBoxAndPrizesDlg, false);
        currentDialogId = mHudDialogs.DialogId.none;
        OpenQuedDlgIfAny();
    }

    /// <summary>
    /// Queues while busy or away from the main menu, and logs "Not showing" when it does. When
    /// shown, it records the current event type name in an analytics event.
    /// </summary>
    public static void ShowEventSaleOfferDialog()
    {
		if (dialogBusy || cUI.activeId != cUI.UI.mainMenu)
        {
            DebugUtility.Debug.Log("Not showing");

            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.EventOfferDialog;

            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.EventSaleOffer);
            currentDialogId = mHudDialogs.DialogId.EventOfferDialog;
            Dictionary<string, object> dataDictionary = new Dictionary<string, object>();
            // The event type enum is converted to its name string for the "Event_Name" key.
            dataDictionary.Add("Event_Name", cEventsManager.GetCurrentEventType().ToString());
            cAnalyticsInterface.UIOpen("Event UI Open", dataDictionary);
        }
    }

    /// <summary>
    /// Hides the blocker and the offer group with SetActiveSelf and resets the id without replaying
    /// the queue.
    /// </summary>
    public static void HideEventSaleOfferDialog()
    {
        dialogBusy = false;
        NGUITools.SetActiveSelf(refs.dialogBlocker, false);
        NGUITools.SetActiveSelf(refs.EventSaleOffer, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// Follows the same queue-or-show rules as ShowUpdateDialog, including the power-up check.
    /// </summary>
    public static void ShowStarterPackOfferDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.starterPackSaleDialog;

            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            NGUITools.SetActiveSelf(refs.dialogBlocker, true);
            ActivateTween(refs.starterPackSaleOffer);
            currentDialogId = mHudDialogs.DialogId.starterPackSaleDialog;
        }   
    }

    /// <summary>
    /// The queued entry keeps the texture and message, so a replay shows the same screenshot and
    /// text.
    /// </summary>
    public static void ShowFbPostDialog(Texture image , string message)
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.image = image;
            iQdialog.message = message;
            iQdialog.id = mHudDialogs.DialogId.FBPostScreenshotDlg;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            // The texture is assigned before the tween starts, so the dialog pops in with the
            // screenshot already in place.
            refs.fbPostScreenshotImg.mainTexture = image;
            refs.fbPostDlgDescLbl.text = message;
            ActivateTween(refs.fbPostScreenshotDlg);
            currentDialogId = mHudDialogs.DialogId.FBPostScreenshotDlg;
            NGUITools.SetActive(refs.dialogBlocker, true);
        }
    }

    /// <summary>
    /// Clears the flag, hides the group and blocker, and resets the id without replaying the queue.
    /// </summary>
    public static void CloseFbPostDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.fbPostScreenshotDlg, false);
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// The leaderboard is opened through the cTournamentLB singleton rather than ActivateTween, so
    /// it is not registered and CloseTournamentLBDialog closes it.
    /// </summary>
    public static void ShowTournamentLBDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.TournamentLBDlg;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            currentDialogId = mHudDialogs.DialogId.TournamentLBDlg;
            // The id and flag are set before Show runs, so queue-aware requests made during Show
            // are queued.
            Singleton<cTournamentLB>.Instance.Show();
            NGUITools.SetActive(refs.dialogBlocker, true);
        }
    }

    /// <summary>
    /// Asks cTournamentLB to close, hides the blocker and resets the id.
    /// </summary>
    public static void CloseTournamentLBDialog()
    {
        dialogBusy = false;
        Singleton<cTournamentLB>.Instance.Close();
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// Follows the same queue-or-show rules, including the power-up check, for the tournament
    /// reward group.
    /// </summary>
    public static void ShowTournamentRewardDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.TournamentRewardDlg;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            currentDialogId = mHudDialogs.DialogId.TournamentRewardDlg;
            ActivateTween(refs.tournamentRewardDialog);
            NGUITools.SetActive(refs.dialogBlocker, true);
        }
    }

    /// <summary>
    /// Hides the group and blocker directly and resets the id without replaying the queue.
    /// </summary>
    public static void CloseTournamentRewardDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.tournamentRewardDialog, false);
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }

    /// <summary>
    /// This group is also the one ShowWelcomeBackDialog shows while a tournament is valid; this
    /// path gives it its own id.
    /// </summary>
    public static void ShowTournamentJoiningDialog()
    {
        if (dialogBusy || cUI.activeId != cUI.UI.mainMenu || cHud.isPowerUpActive())
        {
            mHudDialogs iQdialog = new mHudDialogs();
            iQdialog.id = mHudDialogs.DialogId.TournamentJoiningDlg;
            qDialogs.Add(iQdialog);
        }
        else
        {
            dialogBusy = true;
            currentDialogId = mHudDialogs.DialogId.TournamentJoiningDlg;
            ActivateTween(refs.tournamentJoiningDialog);
            NGUITools.SetActive(refs.dialogBlocker, true);
        }
    }

    /// <summary>
    /// Hides the joining group and blocker, clears the flag and resets the id without replaying the
    /// queue.
    /// </summary>
    public static void CloseTournamentJoiningDialog()
    {
        dialogBusy = false;
        NGUITools.SetActive(refs.tournamentJoiningDialog, false);
        NGUITools.SetActive(refs.dialogBlocker, false);
        currentDialogId = mHudDialogs.DialogId.none;
    }
}

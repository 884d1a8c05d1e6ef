/*
 * Fills and shows the main menu dialog from saved player data, and picks which single bottom
 * banner to display. Initialize stores the dialog references and must come before any other call.
 * ShowMenuDialog marks the menu open, fills the stats and the profile picture, chooses the banner
 * and reports analytics; CloseMenuDialog resets those flags. When the chosen banner points at a
 * ready upgrade, tabToOpen and idToFocus are left set for other code to read.
 */
using UnityEngine;

public static class cMainMenu {

    /// <summary>
    /// Display tables indexed by upgrade id minus 1: chip names, karma names, special names and
    /// karma icon sprites. The karma names also serve as quest tier names in GetCurrentTierName.
    /// </summary>
    private static string[] 
        recipecompleteCoinText = {"Gold Bar Chip", "XP Chip", "Mad Magnet", "Karma Chip", "Blitz Chip", "Comet Chip", "Portal Chip", "Prize Chip", "Buck Chip", "Joker Chip"},
        recipecompleteKarmaText = {"Coin Shield", "Coin Quake", "Mega Dozer", "Coin Cannon", "Coin Tornado", "Zombie Call", "Brain Attack", "Mega Dozer", "Bone Shield", "Dust Devil", "Super Attack", "Super Dozer", "Super Shield" },
        recipecompleteSpecialText = {"Coin Regen", "Regen Max", "Prize Luck", "Chips Luck" },
        recipecompleteKarmaCoins = { "img_icon_karma_1", "img_icon_karma_2", "img_icon_karma_3", "img_icon_karma_4", "img_icon_karma_5", "img_icon_karma_6", "img_icon_karma_7", "img_icon_karma_8", "img_icon_karma_9", "img_icon_karma_10", "img_icon_karma_11", "img_icon_karma_12", "img_icon_karma_13" };

    /// <summary>
    /// ShowRecipeReadyBanner sets both of these. idToFocus is the zero-based index of the ready
    /// upgrade, or -2 when none was found.
    /// </summary>
    public static UpgradeType tabToOpen = UpgradeType.Karma;
    public static int idToFocus = 0;

    private static GameObject menuRoot;
    public static pUIHudDialogReferences refs = null;
    private static pMenuRefs MenuRefs;
    // The profile image's material that the menu made last; a new one replaces it.
    private static Material fbMaterial;
    /// <summary>
    /// Decides both the retrieve button and the top-priority save-game banner, whose label shows
    /// usersServerLevel.
    /// </summary>
    public static bool shouldShowRetrieveBtn = false;

    public static int usersServerLevel;

    /// <summary>
    /// Must run before any other method here, since they all read MenuRefs or menuRoot.
    /// </summary>
    public static void Initialize(pUIHudDialogReferences refs_) {
        refs = refs_;
        menuRoot = refs.menuDlgGroup;
        MenuRefs = refs.MenuRefs;
    }

    /// <summary>
    /// Marks the menu tutorial step done and sets the open flags before filling the dialog. It ends
    /// the play-area analytics session, which CloseMenuDialog restarts.
    /// </summary>
    public static void ShowMenuDialog() {
        NGUITools.SetActive(cHud.refs.tutorialArrowMenu, false);
        cTutorialData.MarkTutorialStepComplete(TutorialSteps.tStepMainMenu);
        gSimulation.isMenuOpened = true;
        gSimulation.isMenuRedirected = true;
        NGUITools.SetActiveSelf(menuRoot, true);
        PopulateMenuWithUserStats();
        PopulateMenuWithFbInfo();

        //handle special button banner here
        UpdateBottomBanner();
        cAnalyticsInterface.PlayAreaMenu();
        cAnalyticsInterface.PlayAreaEnd();
        cAnalyticsInterface.UIOpen("Menu UI Open", null);
    }
    
    private static void PopulateMenuWithUserStats() {
        MenuRefs.level.text = cMasterPrefs.Instance.Level.ToString();
        MenuRefs.levelFill.fillAmount = cData.GetXPProgress();
        MenuRefs.coins.text = cMasterPrefs.Instance.Coins.ToString();
        MenuRefs.bucks.text = cMasterPrefs.Instance.Dollars.ToString();
        MenuRefs.spinTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
        MenuRefs.diamonds.text = cMasterPrefs.Instance.Diamonds.ToString();
        MenuRefs.goldbars.text = cMasterPrefs.Instance.GoldBars.ToString();
        MenuRefs.potions.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
        MenuRefs.maxRegen.text = cData.GetRegenMax().ToString();

        MenuRefs.maxRegen.text = cData.GetRegenMax().ToString();

        // gEconomy.levels is indexed by level, and the label shows the XP gap to the next level.
        // Example: levels[5].exp 1000 and levels[6].exp 1500 at level 5 show "500". At level 999
        // and above, "MAXED" is shown and index level+1 is never read.
        float currenLevelXPneeded = gEconomy.levels[cMasterPrefs.Instance.Level].exp;
        if (cMasterPrefs.Instance.Level < 999) {    //999 level
            float xpNeededForNextLevel = gEconomy.levels[cMasterPrefs.Instance.Level + 1].exp;
            float xpNeededToLevelUp = xpNeededForNextLevel - currenLevelXPneeded;
            MenuRefs.xpToNextLevel.text = xpNeededToLevelUp.ToString();
        } else {
            MenuRefs.xpToNextLevel.text = "MAXED";
        }

        MenuRefs.spinStrip.SetActive(true);
        if (cMasterPrefs.Instance.SpinTokens > 0) {
            MenuRefs.spinTokenNotification.SetActive(true);
            MenuRefs.spinTokenLabel.text = cMasterPrefs.Instance.SpinTokens.ToString();
        }else{
            MenuRefs.spinTokenNotification.SetActive(false);
        }

        // Splits the value by 60 into H:MM. Example: 125 gives "2:" because 125/60 is 2, then a
        // padding "0" because 125%60 is 5 and below 10, then "5", so the label reads "2:05".
        int offlineMinutes = cData.GetOfflineRegenRate();
        MenuRefs.offlineRegen.text = offlineMinutes / 60 + ":";
        if (offlineMinutes%60 < 10) {
            MenuRefs.offlineRegen.text += "0";
        }
        MenuRefs.offlineRegen.text += (offlineMinutes % 60).ToString();

        int questcardId = cQuestData.GetCurrentQuestCardInProgressId(cMasterPrefs.Instance.TableId);
        // Card ids 1 to 70 show real progress; any other id shows the completed text with fixed
        // 70/70 and 12 / 12 figures.
        if (questcardId > 0 && questcardId <= 70) {
            MenuRefs.currentQuestName.text = GetCurrentTierName() + "   ( " + questcardId + "/70 )";

            mQuestCard questCard = gEconomy.questCardsList[questcardId];
            MenuRefs.currentQuestprogress.text = cQuestData.GetUnlockedQuestCellsCount(questcardId) + " / " + questCard.questCells;
        } else {
            MenuRefs.currentQuestName.text = GetCurrentTierName() + "   ( 70/70 )";
            MenuRefs.currentQuestprogress.text = "12 / 12 ";
        }

        float unlockProgress = cUpgradesData.GetAllUpgradesProgressPercentage();
        // The fraction is truncated to a whole percent for the label, while the bar gets the raw
        // value. Example: 0.456 shows "45 % COMPLETED" with the slider at 0.456.
        MenuRefs.upgradeProgress.text = ((int)(unlockProgress * 100)).ToString();
        MenuRefs.upgradeProgress.text += " % COMPLETED";
        MenuRefs.upgradeProgressBar.sliderValue = unlockProgress;
    }
    
    public static void PopulateMenuWithFbInfo() {
        DisplayUsersDp();
        NGUITools.SetActive(cHudDialogs.refs.retrieveBtn, shouldShowRetrieveBtn);
        // Without a stored name, the name label keeps whatever it showed before.
        if (string.IsNullOrEmpty(gSimulation.fbUserName)) {
            return;
        } else {
            MenuRefs.fbName.text = gSimulation.fbUserName;
        }
    }

    public static void ShowUserProfile() {
        PopulateMenuWithUserStats();
        MenuRefs.userProfile.SetActive(true);
        cAnalyticsInterface.UIOpen("Profile UI Open", null);
    }

    public static void HideUserProfile() {
        MenuRefs.userProfile.SetActive(false);
    }

    /// <summary>
    /// Hides every banner first so nothing from the previous call lingers, then the else-if chain
    /// turns on exactly one, in priority order from save-game found down to the random default.
    /// </summary>
    public static void UpdateBottomBanner() {
        int readyToBeUnlockedCellsCount = cQuestData.GetReadyToUnlockQuestCellsOfCurrentQuest();
        int readyToBuyRecipes = cUpgradesData.GetRecepiesReadyCount();
        bool isFbLoggedIn = cFBStateManager.IsUserLoggedIn();

        MenuRefs.bannersBgStrips.SetActive(true);

        MenuRefs.saveGameFoundBanner.SetActive(false);
        MenuRefs.videoTutorialBanner.SetActive(false);
        MenuRefs.unlockCellsReadyBanner.SetActive(false);
        MenuRefs.upgradesReadyBanner.SetActive(false);
        MenuRefs.rateUsBanner.SetActive(false);
        MenuRefs.linkWithFbBanner.SetActive(false);
        MenuRefs.defaultBannerBucks.SetActive(false);
        MenuRefs.defaultBannerCoins.SetActive(false);
        MenuRefs.defaultBannerDiamonds.SetActive(false);
        MenuRefs.likeOnFbBanner.SetActive(false);
        MenuRefs.linkWithFbBanner.SetActive(false);

        //high prio banners
        if (shouldShowRetrieveBtn) {
            MenuRefs.saveGameFoundBanner.SetActive(true);
            MenuRefs.saveGameLevelLbl.text = usersServerLevel.ToString();
        } else if (cMasterPrefs.Instance.Level < 1) {   //from v111 level tutorials are skip able and start at lvl 1
            MenuRefs.videoTutorialBanner.SetActive(true);
        } else if (readyToBeUnlockedCellsCount > 0) {
            MenuRefs.unlockCellsReadyBanner.SetActive(true);
            MenuRefs.cellsDescLbl.text = readyToBeUnlockedCellsCount + " cells ready to unlock";
            MenuRefs.cardNameLbl.text = GetCurrentTierName().ToUpper();
        } else if (readyToBuyRecipes > 0) {
            ShowRecipeReadyBanner();
        } else if (cMasterPrefs.Instance.UserLikedUsOnFb == false) {    //new - don't check for level since tutorials can skip through levels
            MenuRefs.likeOnFbBanner.SetActive(true);
        } else if (isFbLoggedIn == false) {
            MenuRefs.linkWithFbBanner.SetActive(true);
        } else if (cMasterPrefs.Instance.Coins < 10) {    //low prio banner
            MenuRefs.defaultBannerCoins.SetActive(true);
        } else {    //this will recycle across last 2
            // Range(0, 2) compared with 0.9 picks the diamonds banner about 45% of the time and
            // the bucks banner about 55% of the time.
            float rand = Random.Range(0f, 2f);
            if (rand < 0.9) {
                MenuRefs.defaultBannerDiamonds.SetActive(true);
            } else {
                MenuRefs.defaultBannerBucks.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns a karma name used as the tier title for the current quest card.
    /// </summary>
    private static string GetCurrentTierName() {
        string name = "ALL QUEST CARDS COMPLETED";
        int id = cMasterPrefs.Instance.CurrentQuestCard;

        // -1 means all cards are done. The ocean table then uses index 4, and other tables use
        // index 6.
        if (id == -1) {
            name = cMasterPrefs.Instance.TableId == gConstants.cOceanTableId ?
                recipecompleteKarmaText[4] : recipecompleteKarmaText[6];    //Quest completed for regular 1-70
            return name;
        }

        // Cards are grouped in tens. Example: card 35 falls in 31 to 40 and uses index 10. Other
        // negative ids fall into the first group, and ids of 71 and above keep the default text.
        if (id < 11) {   //0 - 10
            name = recipecompleteKarmaText[6];
        } else if (id < 21) {    //11 - 20
            name = recipecompleteKarmaText[7];
        } else if (id < 31) {    //21 - 30
            name = recipecompleteKarmaText[8];
        }else if (id < 41) {    //31 - 40
            name = recipecompleteKarmaText[10];
        }else if (id < 51) {    //41 - 50
            name = recipecompleteKarmaText[11];
        }else if (id < 61) {    //51 - 60
            name = recipecompleteKarmaText[12];
        }else if (id < 71) {    //61 - 70
            name = recipecompleteKarmaText[9];
        }
        return name;
    }

    /// <summary>
    /// The connect button shows only while the player is logged out. The profile picture replaces
    /// the placeholder image only when gSimulation.fbImage is set.
    /// </summary>
    private static void DisplayUsersDp() {
        NGUITools.SetActive(MenuRefs.fbConnectbtn, !cFBStateManager.IsUserLoggedIn());
        if (gSimulation.fbImage == null) {
            NGUITools.SetActive(MenuRefs.fbTexture.gameObject, false);
            NGUITools.SetActive(MenuRefs.fbImg.gameObject, true);
        } else {
            MenuRefs.fbTexture.gameObject.SetActive(true);
            MenuRefs.fbConnectbtn.SetActive(false);
            MenuRefs.fbTexture.gameObject.SetActive(true);
            Material m = new Material(Shader.Find("Unlit/Texture"));
            m.mainTexture = gSimulation.fbImage;
            UITexture nguiTexture = MenuRefs.fbTexture.GetComponent<UITexture>();
            if (nguiTexture != null && gSimulation.fbImage != null && m != null) {
                // Destroys the previous menu material before the new one takes its place, so
                // reopening the menu doesn't pile up materials.
                Object.Destroy(fbMaterial);
                MenuRefs.fbTexture.GetComponent<UITexture>().material = fbMaterial = m;
            }
            NGUITools.SetActive(MenuRefs.fbImg.gameObject, false);
        }
    }

    public static void CloseMenuDialog() {
        // Clears dialogBusy along with the menu flags so other dialogs may open again, and
        // restarts the play-area analytics that ShowMenuDialog ended.
        cHudDialogs.dialogBusy = false;
        gSimulation.isMenuRedirected = false;
        gSimulation.isMenuOpened = false;
        cAnalyticsInterface.PlayAreaStart();
        refs.menuDlgGroup.SetActive(false);
    }

    public static void UpdateRetrieveBtn() {
        // May run before the HUD dialog references exist; in that case neither the button nor the
        // banner is touched.
        if (cHudDialogs.refs != null &&
                cHudDialogs.refs.retrieveBtn != null) {
            NGUITools.SetActive(cHudDialogs.refs.retrieveBtn, shouldShowRetrieveBtn);
            UpdateBottomBanner();
        }
    }

    /// <summary>
    /// Searches chip, then karma, then special upgrades. If none is ready, upgradeId stays -1,
    /// idToFocus becomes -2, and the bucks banner is shown instead.
    /// </summary>
    private static void ShowRecipeReadyBanner() {
        int upgradeId = cUpgradesData.GetFirstUpgradeReadyId(UpgradeType.Chip) ;
        string sprite = string.Empty, name = string.Empty;

        if (upgradeId != -1) {
            tabToOpen = UpgradeType.Chip;
            // Chip and special ids are 1-based. The name comes from index id-1, and the sprite
            // name ends in the id itself.
            name = recipecompleteCoinText[upgradeId - 1];
            sprite = "img_icon_coin_" + upgradeId;
        } else {
            int karmaID = cUpgradesData.GetFirstUpgradeReadyId(UpgradeType.Karma);
            if (karmaID != -1) {
                tabToOpen = UpgradeType.Karma;
                sprite = GetKarmaUpgradeSpriteName(karmaID);
                name = GetKarmaUpgradeName(karmaID);
                upgradeId = karmaID;
            } else {
                int spId = cUpgradesData.GetFirstUpgradeReadyId(UpgradeType.Special);
                if (spId != -1) {
                    tabToOpen = UpgradeType.Special;
                    name = recipecompleteSpecialText[spId - 1];
                    sprite = "img_icon_special_" + spId;
                    upgradeId = spId;
                }
            }
        }
        // Example: karma id 7 gives idToFocus 6. When nothing is ready, -1 - 1 gives -2.
        idToFocus = upgradeId - 1;
        if (string.IsNullOrEmpty(sprite) || string.IsNullOrEmpty(name)) {
            MenuRefs.defaultBannerBucks.SetActive(true);
        } else {
            MenuRefs.upgradesReadyBanner.SetActive(true);
            MenuRefs.upgradesReadyName.text = name;
            MenuRefs.upgradesReadyImg.spriteName = sprite;
        }
    }

    /// <summary>
    /// Karma ids 7, 8 and 9 switch to 11, 12 and 13 once quest cards 41, 51 and 61 are revealed.
    /// Example: id 8 with card 51 revealed reads index 11.
    /// </summary>
    private static string GetKarmaUpgradeSpriteName(int KarmaID) {
        if (KarmaID == 7 && cQuestData.IsQuestCardRevealed(41)) {
            KarmaID = 11;
        } else if (KarmaID == 8 && cQuestData.IsQuestCardRevealed(51)) {
            KarmaID = 12;
        } else if (KarmaID == 9 && cQuestData.IsQuestCardRevealed(61)) {
            KarmaID = 13;
        }
        return recipecompleteKarmaCoins[KarmaID-1];
    }

    /// <summary>
    /// Uses the same substitution as the sprite lookup so the name and icon stay matched.
    /// </summary>
    private static string GetKarmaUpgradeName(int karmaID) {
        if (karmaID == 7 && cQuestData.IsQuestCardRevealed(41)) {
            karmaID = 11;
        } else if (karmaID == 8 && cQuestData.IsQuestCardRevealed(51)) {
            karmaID = 12;
        } else if (karmaID == 9 && cQuestData.IsQuestCardRevealed(61)) {
            karmaID = 13;
        }
        return recipecompleteKarmaText[karmaID - 1];
    }
}

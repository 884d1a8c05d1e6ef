/*
 * Routes leaderboard and achievement calls to the game service that matches gSimulation.platform,
 * and keeps each achievement's status in cMasterPrefs. Game code calls a Validate method when a
 * goal may be met; that method stores status 1 for each newly met achievement and tries to submit
 * it. A submission sets submitAchievementInProgress until the service answers through
 * unlockAchievementSucceededEvent, which stores status 2 and scans for the next pending id, or
 * through unlockAchievementFailedEvent. Tick sends the coin score once and rescans pending
 * achievements at most once per gSimulation.leaderboardTick. Initialize must run before the
 * service calls, since they use the fields it fills.
 */
using UnityEngine;

public static class cLeaderboards{
    /// <summary>
    /// Initialize fills only the field for the current platform. The others stay null and are
    /// reached only under their own platform check.
    /// </summary>
    public static cGameServiceGoogle cGameServiceGoogle_;
    public static cGameServiceAmazon cGameServiceAmazon_;
    public static cGameServiceIOS cGameServiceIOS_;
    /// <summary>
    /// Time.time of the last processing pass. Initialize sets it, so the first pass comes one
    /// leaderboardTick after start-up.
    /// </summary>
    public static float tickStamp = 0;
    /// <summary>
    /// True while an unlock request waits on the service. Either callback clears it, and so does a
    /// submit that can't go out because the player isn't signed in.
    /// </summary>
    public static bool submitAchievementInProgress = false;


    /// <summary>
    /// Expects a GameObject named GameServices that carries the service component for the platform.
    /// The iOS component is only looked up here, while Google and Amazon are also initialized. Any
    /// other platform leaves all three fields null.
    /// </summary>
    public static void Initialize(){
		GameObject gameServices = GameObject.Find("GameServices");
        if(gSimulation.platform == gSimulation.Platform.Google){
            cGameServiceGoogle_ = gameServices.GetComponent<cGameServiceGoogle>();
            cGameServiceGoogle_.Initialize();
        }else if(gSimulation.platform == gSimulation.Platform.Amazon){
            cGameServiceAmazon_ = gameServices.GetComponent<cGameServiceAmazon>();
            cGameServiceAmazon_.Initialize();
        }
        else if(gSimulation.platform == gSimulation.Platform.IOS){
            cGameServiceIOS_ = gameServices.GetComponent<cGameServiceIOS>();
        }
        tickStamp = Time.time;
    }

    /// <summary>
    /// Amazon and any other platform have no branch here, so the call does nothing for them.
    /// </summary>
    public static void Authenticate(){
        if(gSimulation.platform == gSimulation.Platform.Google){
            cGameServiceGoogle_.Authenticate();
        }else if(gSimulation.platform == gSimulation.Platform.IOS){
            cGameServiceIOS_.Authenticate();
        }
    }

    public static void ShowLeaderboard(){
        if(gSimulation.platform == gSimulation.Platform.IOS){
            cGameServiceIOS_.ShowLeaderboard();
		}else if(gSimulation.platform == gSimulation.Platform.Google){
            cGameServiceGoogle_.ShowLeaderboard();
		}else if(gSimulation.platform == gSimulation.Platform.Amazon){
		    cGameServiceAmazon_.ShowLeaderboard();
		}
    }

    public static void ShowAchievements(){
        if(gSimulation.platform == gSimulation.Platform.IOS){
            cGameServiceIOS_.ShowAchievements();
		}else if(gSimulation.platform == gSimulation.Platform.Google){
            cGameServiceGoogle_.ShowAchievements();
		}else if(gSimulation.platform == gSimulation.Platform.Amazon){
		    cGameServiceAmazon_.ShowAchievements();
		}
    }

    /// <summary>
    /// Reads the stored coin score on each call and sends it to the current platform's leaderboard.
    /// Platforms without a branch send nothing.
    /// </summary>
    public static void ReportCoinScore(){
        int sendScore = cMasterPrefs.Instance.CoinScore;
        if(sendScore <= 0){     //No need to do anything if score is 0
            return;
        }
        if(gSimulation.platform == gSimulation.Platform.IOS){
		    cGameServiceIOS_.ReportScore(sendScore);
		}
        else if(gSimulation.platform == gSimulation.Platform.Google){
            cGameServiceGoogle_.ReportScore(sendScore);
        }
        else if(gSimulation.platform == gSimulation.Platform.Amazon){
            cGameServiceAmazon_.ReportScore(sendScore);
        }
    }

    public static void UnlockAchievement(int id){
        if(gSimulation.platform == gSimulation.Platform.Google){
            cGameServiceGoogle_.UnlockAchievement(id);
        }else if(gSimulation.platform == gSimulation.Platform.IOS){
            cGameServiceIOS_.UnlockAchievement(id);
        }else if(gSimulation.platform == gSimulation.Platform.Amazon){
            cGameServiceAmazon_.UnlockAchievement(id);
        }
    }
    /// <summary>
    /// Success callback for an unlock. A negative id skips storing status 2, but the flag is still
    /// cleared and a rescan runs, so the next id with status 1 is submitted right away. A backlog
    /// drains this way, one id per round trip.
    /// </summary>
    public static void unlockAchievementSucceededEvent(int id){
        if(id >= 0){
            MarkProcessed(id);
        }
        submitAchievementInProgress = false;
        CheckForAchievements();
    }

    /// <summary>
    /// Failure leaves the id at status 1 and starts no rescan. The id is retried on the next
    /// CheckForAchievements, for example from the next Tick pass.
    /// </summary>
    public static void unlockAchievementFailedEvent(){
        submitAchievementInProgress = false;
    }

    /// <summary>
    /// Example: with leaderboardTick 30 and tickStamp 100, a call at Time.time 129 does nothing. A
    /// call at 131 moves tickStamp to 131 and runs a pass.
    /// </summary>
    public static void Tick(){
        float newTime = Time.time;
        if(newTime - tickStamp > gSimulation.leaderboardTick){
            tickStamp = newTime;
            ProcessLeaderboardAndAchivments();
        }
    }

    /// <summary>
    /// isScoreSubmittedOnce is set even when ReportCoinScore skipped a score of zero or less, so
    /// the score goes out at most once while that flag stays true.
    /// </summary>
    static void ProcessLeaderboardAndAchivments(){
        if(!gSimulation.isScoreSubmittedOnce){
            ReportCoinScore();
            gSimulation.isScoreSubmittedOnce = true;
        }
        CheckForAchievements();
    }
    /// <summary>
    /// Only one submission is in flight at a time. The flag is set by the first SubmitAchievement
    /// that starts a service call, which ends the loop. Progress then moves forward one id per
    /// success callback.
    /// </summary>
    public static void CheckForAchievements(){
        // Nothing is tried while offline; pending ids keep status 1 until a later scan.
        if(Application.internetReachability == NetworkReachability.NotReachable || submitAchievementInProgress ){
            return;
        }
        // Scans ids 0 to 39. When a submit fails because nobody is signed in, it clears the flag
        // again, so the scan moves on to the next id.
        for(int i = 0; i < 40 && !submitAchievementInProgress; i++){
            if(IsUnLocked(i)){
                SubmitAchievement(i);
            }
        }
    }
    
    /// <summary>
    /// Sets the flag before calling the service so that a scan stops at this id. If the player is
    /// signed in, the flag stays set until a callback; otherwise it is cleared at once.
    /// </summary>
    static void SubmitAchievement(int id){
        submitAchievementInProgress = true;
        if(gSimulation.platform == gSimulation.Platform.Google){
            if(cGameServiceGoogle_.IsSignedIn()){
                UnlockAchievement(id);
            }else if( !cData.IsLoginDialogCanceled() && cData.LoginDialogShownStamp() > ( 12 * 3600) ){
                cGameServiceGoogle.autoCheckForAchievements = true;
                submitAchievementInProgress = false;
                cHudDialogs.ShowHallOfFameLoginDialog();
                cData.LoginDialogShown();
            }else{
                submitAchievementInProgress = false;
            }
        }else if(gSimulation.platform == gSimulation.Platform.IOS){
            if(cGameServiceIOS_.IsSignedIn()){
                UnlockAchievement(id);
            }else if( !cData.IsLoginDialogCanceled() && cData.LoginDialogShownStamp() > ( 12 * 3600) ){
                cData.LoginDialogShown();
                cGameServiceIOS.autoCheckForAchievements = true;
                submitAchievementInProgress = false;
                cGameServiceIOS_.Authenticate();
            }else{
                submitAchievementInProgress = false;
            }
        }else if(gSimulation.platform == gSimulation.Platform.Amazon){
            // Amazon offers no login prompt; a signed-out player leaves the id at status 1.
            if(cGameServiceAmazon_.IsSignedIn()){
                UnlockAchievement(id);
            }else{
                submitAchievementInProgress = false;
            }
        }

    }

    //Called on purchase/GameMechanics which achievements were checked
    public static void CheckForSingleAchievement(int achievementId) {
        // Only status 1 leads to a submit; an id at 0, 2 or -1 is left alone.
        if (IsUnLocked(achievementId)) {
            SubmitAchievement(achievementId);
        }
    }

    #region Validate
    // Validate Methods

    public static void ValidateCoinsAchievement() {
        //CoinS 250
        if (IsNotProcessed(0) && cMasterPrefs.Instance.CoinScore >= 250) {
            // Each threshold is checked on its own, so a jump from 0 to 1200 coins marks ids 0, 1
            // and 2 in a single call. Ids 0 to 9 cover 250 up to 1,000,000 coins.
            MarkUnlockedAndSubmit(0);
        }
        //Coins 500
        if (IsNotProcessed(1) && cMasterPrefs.Instance.CoinScore >= 500) {
            MarkUnlockedAndSubmit(1);
        }

        //Coins 1k
        if (IsNotProcessed(2) && cMasterPrefs.Instance.CoinScore >= 1000) {
            MarkUnlockedAndSubmit(2);
        }

        //coins 5K
        if (IsNotProcessed(3) && cMasterPrefs.Instance.CoinScore >= 5000) {
            MarkUnlockedAndSubmit(3);
        }

        //coins 10k
        if (IsNotProcessed(4) && cMasterPrefs.Instance.CoinScore >= 10000) {
            MarkUnlockedAndSubmit(4);
        }

        //coins 50k
        if (IsNotProcessed(5) && cMasterPrefs.Instance.CoinScore >= 50000) {
            MarkUnlockedAndSubmit(5);
        }

        //coins 100k
        if (IsNotProcessed(6) && cMasterPrefs.Instance.CoinScore >= 100000) {
            MarkUnlockedAndSubmit(6);
        }

        //coins 250k
        if (IsNotProcessed(7) && cMasterPrefs.Instance.CoinScore >= 250000) {
            MarkUnlockedAndSubmit(7);
        }

        //coins 500k
        if (IsNotProcessed(8) && cMasterPrefs.Instance.CoinScore >= 500000) {
            MarkUnlockedAndSubmit(8);
        }

        //coins 1 mill
        if (IsNotProcessed(9) && cMasterPrefs.Instance.CoinScore >= 1000000) {
            MarkUnlockedAndSubmit(9);
        }
    }

    /// <summary>
    /// Ids 16 to 20 stand for 1, 10, 100, 500 and 1000 prizes, with GetAllPrizesCount(1) read again
    /// at each check.
    /// </summary>
    public static void ValidatePrizeAchievement() {
        //PRizes 1
        if (cPrizeData.GetAllPrizesCount(1) >= 1 && (IsNotProcessed(16))) {
            MarkUnlockedAndSubmit(16);
        }

        //PRizes 10
        if (cPrizeData.GetAllPrizesCount(1) >= 10 && (IsNotProcessed(17))) {
            MarkUnlockedAndSubmit(17);
        }

        //PRizes 100
        if (cPrizeData.GetAllPrizesCount(1) >= 100 && (IsNotProcessed(18))) {
            MarkUnlockedAndSubmit(18);
        }

        //PRizes 500
        if (cPrizeData.GetAllPrizesCount(1) >= 500 && (IsNotProcessed(19))) {
            MarkUnlockedAndSubmit(19);
        }

        //PRizes 1k
        if (cPrizeData.GetAllPrizesCount(1) >= 1000 && (IsNotProcessed(20))) {
            MarkUnlockedAndSubmit(20);
        }
    }

    public static void ValidateQuestCellsAchievement() {
        //Grid cells
        int gridCellCount = cQuestData.GetUnlockedQuestCellsCount(11);
    }

    /// <summary>
    /// Ids 21 to 26 stand for 1, 5, 10, 25, 50 and 70 unlocked quest cards. The count is read once
    /// and reused for every threshold.
    /// </summary>
    public static void ValidateQuestCardsAchievement() {
        int cardCount = cQuestData.GetUnlockedQuestCount();

        //Quest cards 1
        if (cardCount >= 1 && (IsNotProcessed(21))) {
            MarkUnlockedAndSubmit(21);
        }

        //Quest cards 5
        if (cardCount >= 5 && (IsNotProcessed(22))) {
            MarkUnlockedAndSubmit(22);
        }

        //Quest cards 10
        if (cardCount >= 10 && (IsNotProcessed(23))) {
            MarkUnlockedAndSubmit(23);
        }

        //Quest cards 25
        if (cardCount >= 25 && (IsNotProcessed(24))) {
            MarkUnlockedAndSubmit(24);
        }

        //Quest cards 50
        if (cardCount >= 50 && (IsNotProcessed(25))) {
            MarkUnlockedAndSubmit(25);
        }

        //Quest cards 70
        if (cardCount >= 70 && (IsNotProcessed(26))) {
            MarkUnlockedAndSubmit(26);
        }
    }

    /// <summary>
    /// Ids 10 to 15 stand for levels 10, 25, 50, 100, 250 and 500, read from cMasterPrefs at each
    /// check.
    /// </summary>
    public static void ValidateLevelUpAchievement() {
        //Level 10
        if (cMasterPrefs.Instance.Level >= 10 && (IsNotProcessed(10))) {
            MarkUnlockedAndSubmit(10);
        }
        //Level 25
        if (cMasterPrefs.Instance.Level >= 25 && (IsNotProcessed(11))) {
            MarkUnlockedAndSubmit(11);
        }

        //Level 50
        if (cMasterPrefs.Instance.Level >= 50 && (IsNotProcessed(12))) {
            MarkUnlockedAndSubmit(12);
        }

        //Level 100
        if (cMasterPrefs.Instance.Level >= 100 && (IsNotProcessed(13))) {
            MarkUnlockedAndSubmit(13);
        }

        //Level 250
        if (cMasterPrefs.Instance.Level >= 250 && (IsNotProcessed(14))) {
            MarkUnlockedAndSubmit(14);
        }

        //Level 500
        if (cMasterPrefs.Instance.Level >= 500 && (IsNotProcessed(15))) {
            MarkUnlockedAndSubmit(15);
        }

    }

    /// <summary>
    /// Ids 28 to 31 need 1, 3, 5 and 9 chips at kMaxLevel, and 9 is every chip that
    /// GetTotalMaxedOutUpgrades counts. Id 27 depends on IsPlatinumComplete instead.
    /// </summary>
    public static void ValidateUpgradeChipsAchievement() {
        int maxedCount = GetTotalMaxedOutUpgrades();

        bool oneMaxed = maxedCount >= 1;
        bool threeMaxed = maxedCount >= 3;
        bool fiveMaxed = maxedCount >= 5;
        bool allMaxed = maxedCount >= 9;
        bool platinumComplete = IsPlatinumComplete();

        if (platinumComplete && IsNotProcessed(27)) {
            MarkUnlockedAndSubmit(27);
        }

        if (oneMaxed && IsNotProcessed(28)) {
            MarkUnlockedAndSubmit(28);
        }

        if (threeMaxed && IsNotProcessed(29)) {
            MarkUnlockedAndSubmit(29);
        }

        if (fiveMaxed && IsNotProcessed(30)) {
            MarkUnlockedAndSubmit(30);
        }

        if (allMaxed && IsNotProcessed(31)) {
            MarkUnlockedAndSubmit(31);
        }
    }

    /// <summary>
    /// Returns true as soon as any of chips 1, 2 and 4 to 10 is above level 1. Returns false if all
    /// of them are at level 1 or below.
    /// </summary>
    static bool IsPlatinumComplete() {
        int baseLevel = 1;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 5) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 6) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 7) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 8) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 9) > baseLevel) { return true; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 10) > baseLevel) { return true; }

        return false;
    }

    /// <summary>
    /// Counts how many of the same nine chips sit exactly at kMaxLevel, so the result runs from 0
    /// to 9.
    /// </summary>
    static int GetTotalMaxedOutUpgrades() {
        int maxedOutUpgradesCount = 0;

        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 2) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 5) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 6) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 7) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 8) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 9) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }
        if (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 10) == cUpgradesData.kMaxLevel) { maxedOutUpgradesCount += 1; }

        return maxedOutUpgradesCount;
    }

    /// <summary>
    /// The one-off achievements, ids 32 to 39, have no condition here beyond not being processed;
    /// the caller decides when the event happened.
    /// </summary>
    public static void ValidateSellPrizeAchievement() {
        if (IsNotProcessed(32)) {
            MarkUnlockedAndSubmit(32);
        }
    }

    public static void ValidateRateUsAchievement() {
        if (IsNotProcessed(38)) {
            MarkUnlockedAndSubmit(38);
        }
    }

    public static void ValidateFacebookAchievement() {
        if (IsNotProcessed(39)) {
            MarkUnlockedAndSubmit(39);
        }
    }

    public static void ValidateSpinWheelAchievement() {
        if (IsNotProcessed(33)) {
            MarkUnlockedAndSubmit(33);
        }
    }

    public static void ValidateSlotAchievement() {
        if (IsNotProcessed(34)) {
            MarkUnlockedAndSubmit(34);
        }
    }

    /// <summary>
    /// Unlike the other one-off checks, id 35 also needs at least one stored diamond.
    /// </summary>
    public static void ValidateWinADiamondAchievement() {
        if (cMasterPrefs.Instance.Diamonds >= 1 && IsNotProcessed(35)) {
            MarkUnlockedAndSubmit(35);
        }
    }

    public static void ValidateInstantKarmaAchievement() {
        if (IsNotProcessed(36)) {
            MarkUnlockedAndSubmit(36);
        }
    }

    public static void ValidateInstantKarmaBankedAchievement() {
        if (IsNotProcessed(37)) {
            MarkUnlockedAndSubmit(37);
        }
    }

    /// <summary>
    /// Stores status 1 before submitting, so a later scan still finds the id if the submit can't go
    /// out now.
    /// </summary>
    static void MarkUnlockedAndSubmit(int achvId) {
        cMasterPrefs.Instance.SetAchievement(achvId, 1);
        CheckForSingleAchievement(achvId);
    }

    /// <summary>
    /// Status 2 is stored only from the success callback, and it is what stops later Validate calls
    /// from marking the id again.
    /// </summary>
    static void MarkProcessed(int achvId) {
        cMasterPrefs.Instance.SetAchievement(achvId, 2);
    }

    /// <summary>
    /// Status values as used here: 0 is locked, 1 is marked and awaiting a confirmed submit, 2 is
    /// confirmed by the service. -1 counts as neither locked nor unlocked.
    /// </summary>
    static bool IsUnLocked(int achvId) {
        int status = cMasterPrefs.Instance.GetAchievement(achvId);
        if (status == -1) {
            return false;
        }
        return status == 1;
    }

    static bool IsLocked(int achvId) {
        int status = cMasterPrefs.Instance.GetAchievement(achvId);
        if (status == -1) {
            return false;
        }
        return status == 0;
    }

    /// <summary>
    /// -1 counts as processed, so IsNotProcessed is false for it and no Validate method marks that
    /// id.
    /// </summary>
    static bool IsProcessed(int achvId) {
        int status = cMasterPrefs.Instance.GetAchievement(achvId);
        if (status == -1) {
            return true;
        }
        return status == 2;
    }

    static bool IsNotProcessed(int achvId) {
        return !IsProcessed(achvId);
    }
    #endregion
}

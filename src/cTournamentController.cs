/*
 * Drives the tournament state through a periodic Tick and through coroutines that run on the
 * AppstateHelper found on the permanentUI object. Initialize must run first, because it caches
 * that helper in refs, which Tick and the sync coroutine use to start coroutines. The sync
 * coroutine keeps a time stamp in cMasterPrefs, and IsTournamentValid compares that stamp with the
 * start and end times, so validity here and in the view classes depends on it. When the settings
 * report a new tournament id, the saved join state is reset. After the tournament, while the
 * reward is not given and LeaderboardSyncOnFinish is unset, each tick saves stats and requests the
 * leaderboard.
 */
using System.Collections;
using System;
using UnityEngine;

public static class cTournamentController {
    private const string kTagCollectTrophies = "collect_trophies";
    private const string kTagCollectCoins = "collect_coins";
    /// <summary>
    /// Found by name on the first Initialize and null until then; Tick uses it without checking.
    /// </summary>
    public static AppstateHelper refs = null;

    /// <summary>
    /// Time.time of the last trophy batch; it starts at zero, so the first batch waits only until
    /// Time.time passes trophyFrequency.
    /// </summary>
    private static float lastTickStamp;

    public static void Initialize() {
        if (refs == null) {
            refs = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
        }

        refs.StartCoroutine(UpdateTournamentSyncTime(true));
    }

    public static void Tick() {
        if (IsTournamentActive() && IsTournamentValid()) {
            // A changed id means a new tournament: the id is stored, and the join flags and score
            // are reset before the checks below read them.
            if (cMasterPrefs.Instance.TournamentID != Singleton<cTournamentSettings>.Instance.Settings.tournamentId) {
                cMasterPrefs.Instance.TournamentID = Singleton<cTournamentSettings>.Instance.Settings.tournamentId;
                SetTournamentDefaultState();
            }

            // A new sync starts on each tick, and each one waits one second before reading the
            // clock.
            refs.StartCoroutine(UpdateTournamentSyncTime());

            if (Singleton<cTournamentSettings>.Instance.Settings.type == kTagCollectTrophies) {
                if (cUI.activeId == cUI.UI.mainMenu) {
                    if (cMasterPrefs.Instance.HasJoinedTournament) {
                        // Marks a reward as pending while a joined player is on the main menu in a
                        // collect-trophies tournament.
                        cMasterPrefs.Instance.TournamentRewardGiven = false;
                        refs.StartCoroutine(SpawnTrophiesOnTable());
                    }
                }
            }
            else if (Singleton<cTournamentSettings>.Instance.Settings.type == kTagCollectCoins) {
            }
        }
        else {
            if (!cMasterPrefs.Instance.TournamentRewardGiven && !cMasterPrefs.Instance.LeaderboardSyncOnFinish) {
                SyncLBOnFinish();
            }
        }
    }

    public static bool IsTournamentActive() {
        if (Singleton<cTournamentSettings>.Instance.Settings.isActive) {
            return true;
        }
        return false;
    }

    public static bool IsTournamentValid() {
        long startTime = Singleton<cTournamentSettings>.Instance.Settings.startTime;
        long endTime = Singleton<cTournamentSettings>.Instance.Settings.endTime;
        long currentTime = cMasterPrefs.Instance.TournamentSyncTimeStamp;

        // Both bounds are exclusive: a stamp equal to startTime or to endTime counts as outside
        // the tournament.
        if (currentTime > startTime && currentTime < endTime) {
            return true;
        }

        return false;
    }

    public static void SetJoiningState() {
        // If the server holds more XP than the local save, the retrieve dialog is shown and the
        // player does not join.
        if (cFBStateManager.UserXpOnServer > cMasterPrefs.Instance.XP) {
            cHudDialogs.ShowFbRetrieveDialog (cFBStateManager.UserLevelOnServer);
        } else {
            // Joining clears the cached leaderboard and sets the score to 0, whereas the default
            // state uses -1.
            cMasterPrefs.Instance.TournamentLBPlayers.Clear();
            cMasterPrefs.Instance.HasJoinedTournament = true;
            cMasterPrefs.Instance.TournamentScore = 0;
            cMasterPrefs.Instance.LeaderboardSyncOnFinish = false;

            cHud.UpdateTornamentScore();

            cFBStateManager.SaveStatOnServer();
            Singleton<cServerController>.Instance.GetTournamentLB();
            cAnalyticsInterface.TournamentJoined();
        }
    }

    public static void SetTournamentDefaultState() {
        // A score of -1 marks no tournament score, and setting RewardGiven to true stops the
        // end-of-tournament sync in Tick.
        cMasterPrefs.Instance.TournamentRewardGiven = true;
        cMasterPrefs.Instance.HasJoinedTournament = false;
        cMasterPrefs.Instance.TournamentScore = -1;
    }

    static IEnumerator SpawnTrophiesOnTable() {
        // Batches are throttled to one per trophyFrequency seconds, each spawning trophyCluster
        // trophies half a second apart. Example: a cluster of 3 spawns at 0.5, 1.0 and 1.5 s after
        // the batch starts.
        if (Time.time - lastTickStamp > Singleton<cTournamentSettings>.Instance.Settings.trophyFrequency) {
            lastTickStamp = Time.time;

            for (int i = 0; i < Singleton<cTournamentSettings>.Instance.Settings.trophyCluster; i++) {
                yield return new WaitForSeconds(0.5f);
                cSpawner.SpawnTrophies();
            }
        }
    }

    private static void SyncLBOnFinish() {
        cFBStateManager.SaveStatOnServer();
        Singleton<cServerController>.Instance.GetTournamentLB();
    }

    static IEnumerator UpdateTournamentSyncTime(bool atStart = false) {
        yield return new WaitForSeconds(1);

        int currentTime = cUtils.ConvertFromTimeToUnixInUTC(DateTime.UtcNow);
        int deltaTime = currentTime - cMasterPrefs.Instance.TournamentSyncTimeStamp;

        // The device clock is trusted only if it moved forward by 1 to 4 seconds since the last
        // stamp; otherwise internet time is used. Example: with a stamp of 1000, a reading of 1003
        // is stored, while 1010 or 995 falls through to internet time.
        if (deltaTime < 5 && deltaTime > 0) {
            cMasterPrefs.Instance.TournamentSyncTimeStamp = currentTime;
        }
        else {
            int time = cUtils.ConvertFromTimeToUnixInUTC(cUtils.GetInternetTime());

            // The stamp only moves forward, so an internet time at or before it leaves the stamp
            // unchanged.
            if (time > cMasterPrefs.Instance.TournamentSyncTimeStamp) {
                cMasterPrefs.Instance.TournamentSyncTimeStamp = time;
            }
        }

        // At the start, a saved week that has ended with no reward left to claim gives way to
        // the running week.
        if (atStart && cMasterPrefs.Instance.TournamentRewardGiven && !IsTournamentValid()) {
            Singleton<cServerController>.Instance.GetTournamentLB();
        }
    }
}

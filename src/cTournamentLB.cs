/*
 * Builds the tournament leaderboard screen from the player list saved in cMasterPrefs. Show first
 * merges the local player's score into that list and reranks it. It then clears the grid and adds
 * one cell per player, down to the end position of the last configured tier, with a header row
 * before the first player of each tier. Whether the claim button or the timer appears depends on
 * validity from cTournamentController and on the player's own rank. Tick refreshes the timer while
 * the screen is open, and Close hides the screen and clears the grid.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class cTournamentLB : Singleton<cTournamentLB> {
    private const string HIGHLIGHETED_BG_SPRITE_NAME = "TournamentBgHighlighted";
    /// <summary>
    /// Taken from cUI in Show; Close and Tick use it, so Show must have run first.
    /// </summary>
    private rTournamentLBUI refs;
    public bool isOpened;
    /// <summary>
    /// Ten or more grid children, counting headers, turn on the scroll detector.
    /// </summary>
    private int maxCountToDisableScroll = 10;
    /// <summary>
    /// Set when a cell matches the local player's Facebook id, so that Show does not overwrite the
    /// labels AddCell filled.
    /// </summary>
    bool updatedMyScore;
    /// <summary>
    /// Rank of the last cell added; Show compares the player's own rank against it to decide
    /// whether a claim applies.
    /// </summary>
    int lastRank;

    public void Show() {
        // Offline with nothing cached shows the internet dialog; offline with a cached list still
        // opens the screen.
        if (!cUtils.IsNetWorkAvailable() && cMasterPrefs.Instance.TournamentLBPlayers.Count == 0) {
            cHudDialogs.ShowInternetRequiredDlg();
            return;
        }

        mTournamentSettings settings = Singleton<cTournamentSettings>.Instance.Settings;

        refs = cUI.refs.tournamentLBRefs;
        refs.UI.SetActive(true);
        refs.ScrollView.SetActive(true);
        refs.title.text = "Leaderboard";
        updatedMyScore = false;

        // With an empty list only the no-score label shows, and isOpened is left unchanged.
        if (cMasterPrefs.Instance.TournamentLBPlayers.Count == 0) {
            refs.scoreNotAvailableLbl.gameObject.SetActive(true);
            return;
        }

        refs.scoreNotAvailableLbl.gameObject.SetActive(false);
        refs.scrollCamera.transform.localPosition = new Vector3(2000, 1950, 0);

        // Reranking must come before the list is read below, since it can add the local player.
        ReCalculateAndUpdateLBRanks();

        List<mTournamentLBPlayer> listLBPlayers = cMasterPrefs.Instance.TournamentLBPlayers;

        RemovAllChild(refs.uiGrid.gameObject);

        isOpened = true;

        cAnalyticsInterface.TournamentLBViewed();
        // Fills the timer now, because isOpened has just been set.
        Tick();

        int nextTierIndex = 0;
        int tierHeadCount = 0;
        // Example: tiers ending at 3, 10 and 25 with tierCount 3 give 25, so players ranked past
        // 25 are not listed.
        int totalPlayersInAllTier = settings.tiersInfo[settings.tierCount - 1].endPosition;

        for (int i = 0; i < listLBPlayers.Count; i++) {
            mTournamentLBPlayer player = listLBPlayers[i];

            if (player.rank <= totalPlayersInAllTier) {
                // Ranks are dense, so a tier's start rank is met by its first player. Tied players
                // after that get no second header because nextTierIndex has moved on.
                // tierHeadCount is tested first, so the index never passes the last tier.
                if (tierHeadCount < settings.tierCount && player.rank == settings.tiersInfo[nextTierIndex].startPosition) {
                    tierHeadCount++;
                    AddTierHeader(tierHeadCount);
                    nextTierIndex++;
                }

                AddCell(player);
            }
            else {
                // The list is sorted, so the first rank past the range ends the loop.
                break;
            }
        }

        refs.uiGrid.Reposition();

        if (refs.uiGrid.transform.childCount >= maxCountToDisableScroll) {
            refs.scrollDetector.SetActive(true);
        }
        else {
            refs.scrollDetector.SetActive(false);
        }

        //Time over and player is in prize/consolation zone : Show Claim Btn else show Timer & LeaderBoard Score
        if (!cTournamentController.IsTournamentValid() && Singleton<cTournamentSettings>.Instance.Settings.isConsolationAvailable && cMasterPrefs.Instance.TournamentScore > 0 ||
            !cTournamentController.IsTournamentValid() && GetMyTournamentRank() > 0 && GetMyTournamentRank() <= lastRank) {

            // Example: after the end, with lastRank 25, a player ranked 12 sees Claim instead of
            // the timer.
            refs.claimRewardBtn.SetActive(true);
            refs.timer.gameObject.SetActive(false);
        }
        else {
            refs.claimRewardBtn.SetActive(false);
            refs.timer.gameObject.SetActive(true);

            if (!cTournamentController.IsTournamentValid()) {
                // Time is over and no claim applies, so the state is reset and the reward is
                // marked as given.
                cTournamentController.SetTournamentDefaultState();
            }
        }

        if (!updatedMyScore) {
            // Reached when no shown cell was the player's; the rank comes from the saved list, or
            // from a new default player if absent.
            refs.playersOwnRankLbl.text = GetMyTournamentRank() + string.Empty;
            refs.playersOwnScoreLbl.text = cMasterPrefs.Instance.TournamentScore.ToString();
        }
    }

    private void AddCell(mTournamentLBPlayer player) {
        // Each cell is a new copy of the template, given unit scale and zero position under the
        // grid so the grid lays it out.
        GameObject cellObj = UnityEngine.Object.Instantiate(refs.cell);
        rTournamentLBCell cell = cellObj.GetComponent<rTournamentLBCell>();

        cell.rank.text = player.rank + ".";
        cell.score.text = player.score.ToString();
        // 15 is the length limit passed to cUtils for the displayed name.
        cell.name.text = cUtils.GetTruncatedName(player.name, 15);

        cellObj.transform.parent = refs.uiGrid.transform;
        cellObj.transform.localScale = Vector3.one;
        cellObj.transform.localPosition = Vector3.zero;
        cell.dragCamera.draggableCamera = refs.scrollCamera;

        // Cells are added in rank order, so this ends as the highest rank shown.
        lastRank = player.rank;

        // The local player's row gets the highlight sprite and fills the own rank and score
        // labels.
        if (player.fbId.Equals(cFBStateManager.fbId)) {
            cell.bg.spriteName = HIGHLIGHETED_BG_SPRITE_NAME;
            refs.playersOwnRankLbl.text = player.rank.ToString();
            refs.playersOwnScoreLbl.text = player.score.ToString();
            cell.bg.MakePixelPerfect();
            updatedMyScore = true;
        }

        refs.uiGrid.Reposition();
    }

    private void AddTierHeader(int tierNumber) {
        GameObject cellObj = UnityEngine.Object.Instantiate(refs.tierHeaderCell);
        rTournamentLBCell cell = cellObj.GetComponent<rTournamentLBCell>();

        cell.name.text = "Tier " + tierNumber;
        cellObj.transform.parent = refs.uiGrid.transform;
        cellObj.transform.localScale = Vector3.one;
        cellObj.transform.localPosition = Vector3.zero;
        cell.dragCamera.draggableCamera = refs.scrollCamera;

        refs.uiGrid.Reposition();
    }

    public void RemovAllChild(GameObject parent) {
        // Runs backwards because detaching a child shifts the later indices. Detaching also drops
        // the child from childCount at once, since Destroy takes effect only at the end of the
        // frame.
        for (int i = parent.transform.childCount - 1; i >= 0; i--) {
            Transform child = parent.transform.GetChild(i);
            child.transform.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    public void Close() {
        isOpened = false;
        refs.UI.SetActive(false);
        refs.ScrollView.SetActive(false);
        RemovAllChild(refs.uiGrid.gameObject);
    }

    public void ReCalculateAndUpdateLBRanks() {
        // Runs only for a joined player with a non-empty list; otherwise the saved ranks stay as
        // they are.
        if (cMasterPrefs.Instance.HasJoinedTournament && cMasterPrefs.Instance.TournamentLBPlayers.Count > 0) {

            List<mTournamentLBPlayer> LBPlayers = cMasterPrefs.Instance.TournamentLBPlayers;
            int rank = 1;

            // While the tournament is valid, a higher local score replaces the listed one, and a
            // local player missing from the list is added to it.
            if (cMasterPrefs.Instance.TournamentLBPlayers.Exists(x => x.fbId == cFBStateManager.fbId)) {
                if (cTournamentController.IsTournamentValid()) {
                    if (cMasterPrefs.Instance.TournamentScore > cMasterPrefs.Instance.TournamentLBPlayers.Find(x => x.fbId == cFBStateManager.fbId).score) {
                        LBPlayers.Find(x => x.fbId == cFBStateManager.fbId).score = cMasterPrefs.Instance.TournamentScore;
                    }
                }
            }
            else {
                if (cTournamentController.IsTournamentValid()) {
                    mTournamentLBPlayer tournamentLBPlayer = new mTournamentLBPlayer();
                    tournamentLBPlayer.score = cMasterPrefs.Instance.TournamentScore;
                    tournamentLBPlayer.name = cFBStateManager.fbName;
                    tournamentLBPlayer.fbId = cFBStateManager.fbId;
                    LBPlayers.Add(tournamentLBPlayer);
                }
            }

            // Ranks are dense: equal scores share a rank and the next lower score takes the next
            // number, which requires highest-first order. Example: scores 50, 50, 40 and 30 get
            // ranks 1, 1, 2 and 3.
            LBPlayers = cUtils.SortOnScore(LBPlayers);
            LBPlayers[0].rank = 1;

            for (int i = 1; i < LBPlayers.Count; i++) {
                if (LBPlayers[i].score < LBPlayers[i - 1].score) {
                    LBPlayers[i].rank = ++rank;
                }
                else {
                    LBPlayers[i].rank = rank;
                }
            }

            cMasterPrefs.Instance.UpdateTournamentLBPlayers(LBPlayers);
        }
    }

    public void Tick() {
        if (isOpened) {
            refs.timer.text = cUtils.GetTournamentEndingTimer();
        }
    }

    public mTournamentLBPlayer GetMyTournamentDetails() {
        // Returns a new default player when the list is empty or lacks the local Facebook id.
        mTournamentLBPlayer me = new mTournamentLBPlayer();

        if (cMasterPrefs.Instance.TournamentLBPlayers.Count > 0) {
            if (cMasterPrefs.Instance.TournamentLBPlayers.Exists(x => x.fbId == cFBStateManager.fbId)) {
                me = cMasterPrefs.Instance.TournamentLBPlayers.Find(x => x.fbId == cFBStateManager.fbId);
            }
        }

        return me;
    }

    public int GetMyTournamentRank() {
        mTournamentLBPlayer me = GetMyTournamentDetails();
        return me.rank;
    }
}

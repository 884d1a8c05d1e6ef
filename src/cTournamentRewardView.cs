/*
 * Picks which reward layout the reward dialog shows each time it is enabled. It uses the local
 * player's rank from cTournamentLB and the tier end positions from the settings. All four layouts
 * are hidden first, and at most one is shown again. The title reads as a win only when the rank
 * falls within the last configured tier.
 */
using UnityEngine;

public class cTournamentRewardView : MonoBehaviour {
    public GameObject Tier1Layout;
    public GameObject Tier2Layout;
    public GameObject Tier3Layout;
    public GameObject ConsolationLayout;
    public UILabel YourPosition;
    public UILabel Title;

    /// <summary>
    /// The initial 2 is replaced on every UpdateUI before it is used.
    /// </summary>
    int myTournamentRank = 2;

    void OnEnable() {
        UpdateUI();
    }

    private void UpdateUI() {
        Tier1Layout.SetActive(false);
        Tier2Layout.SetActive(false);
        Tier3Layout.SetActive(false);
        ConsolationLayout.SetActive(false);

        myTournamentRank = Singleton<cTournamentLB>.Instance.GetMyTournamentRank();

        // The three tiers are checked without regard to tierCount, so tiersInfo must always hold
        // three entries. A player missing from the board (rank 0) is in no tier, so only the
        // consolation can be theirs.
        if (myTournamentRank > 0 && myTournamentRank <= Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[0].endPosition) {
            Tier1Layout.SetActive(true);
        }
        else if (myTournamentRank > 0 && myTournamentRank <= Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[1].endPosition) {
            // Tiers are checked in order, so the first end position not exceeded wins. Example:
            // ends of 3, 10 and 25 put rank 7 in tier 2.
            Tier2Layout.SetActive(true);
        }
        else if (myTournamentRank > 0 && myTournamentRank <= Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[2].endPosition) {
            Tier3Layout.SetActive(true);
        }
        else if ((myTournamentRank == 0 || myTournamentRank > Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[2].endPosition) && Singleton<cTournamentSettings>.Instance.Settings.isConsolationAvailable) {
            ConsolationLayout.SetActive(true);
        }
        else {
            // Neither a tier nor the consolation applies, so no layout shows.
            Tier1Layout.SetActive(false);
            Tier2Layout.SetActive(false);
            Tier3Layout.SetActive(false);
            ConsolationLayout.SetActive(false);
        }

        YourPosition.text = myTournamentRank.ToString();

        // Example: with tierCount 2 and tier ends 3 and 10, rank 7 gives "YOU WON !!!", while rank
        // 11 or rank 0 gives "Consolation Prize".
        if (Singleton<cTournamentLB>.Instance.GetMyTournamentRank() == 0 || Singleton<cTournamentLB>.Instance.GetMyTournamentRank() >
                    Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[Singleton<cTournamentSettings>.Instance.Settings.tierCount - 1].endPosition) {
            Title.text = "Consolation Prize";
        }
        else {
            Title.text = "YOU WON !!!";
        }
    }
}

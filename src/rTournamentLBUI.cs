using UnityEngine;

/// <summary>
/// Holds the tournament leaderboard view: its scroll list, the row templates, the player's own
/// rank and score, the timer and the claim button.
/// </summary>
public class rTournamentLBUI : MonoBehaviour {

    public GameObject UI;
    public GameObject ScrollView;
    public UIDraggableCamera scrollCamera;
    public UIGrid uiGrid;
    public GameObject cell;
    public GameObject tierHeaderCell;
    public GameObject scrollDetector;

    public UILabel title;
    public UILabel scoreNotAvailableLbl;
    public UILabel playersOwnRankLbl;
    public UILabel playersOwnScoreLbl;
    public UILabel timer;
    public GameObject claimRewardBtn;
}

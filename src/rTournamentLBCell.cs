using UnityEngine;

/// <summary>
/// Holds the labels and background for one tournament leaderboard row or tier header; no logic.
/// </summary>
public class rTournamentLBCell : MonoBehaviour {

    public UILabel rank;
    public UILabel score;
    public UILabel name;
    public UISprite bg;
    public UIDragCamera dragCamera;

}

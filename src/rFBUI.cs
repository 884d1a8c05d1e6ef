/*
 * Inspector-assigned references for the FB friends UI, holding both leaderboard and invite cell
 * objects and a view type telling the two modes apart.
 */
using UnityEngine;

public class rFBUI : MonoBehaviour {

    public FBView viewType;
    public GameObject UI;
    public GameObject ScrollView;
    public UIDraggableCamera scrollCamera;
    public GameObject hudScoresView;

    public GameObject ConnectFBBtn;
    public UIGrid uiGrid;
    public GameObject cell;

    public GameObject inviteCell;
    public GameObject scrollDetector;

    public UILabel title;

    /// <summary>
    /// Three HUD score rows: top, middle and bottom.
    /// </summary>
    public rHudScoreCell top;
    public rHudScoreCell mid;
    public rHudScoreCell bottom;
    public TweenAlpha[] labelsTweenAlpha;

}

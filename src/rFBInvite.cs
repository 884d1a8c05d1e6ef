/*
 * Inspector-assigned references for the invite UI: view objects, HUD scores view, connect button,
 * grid, cell and scroll detector.
 */
using UnityEngine;

public class rFBInvite : MonoBehaviour {

    public GameObject inviteView;
    public GameObject inviteScroll;
    public GameObject UI;

    public GameObject hudScoresView;

    public GameObject ConnectFBBtn;
    public UIGrid uiGrid;
    public GameObject cell;
    public GameObject scrollDetector;
}

/*
 * Click handler on the HUD scores that opens the friends leaderboard view.
 */
using UnityEngine;

public class eHudFBScoresClick : MonoBehaviour {

    public void OnClick () {
        Singleton<cFriendsLBView>.Instance.Open();
    }
}

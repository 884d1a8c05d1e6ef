/*
 * Click handler that opens the friends leaderboard view through its singleton.
 */
using UnityEngine;

public class eFBFriendsLB : MonoBehaviour {

    public void OnClick () {
        Singleton<cFriendsLBView>.Instance.Open();
    }
}

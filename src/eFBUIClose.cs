/*
 * Close button shared by the invite and leaderboard views, choosing which one to close from the
 * current view type.
 */
using UnityEngine;

public class eFBUIClose : MonoBehaviour {

    public void OnClick () {
        if (cUI.refs.FBUIRefs.viewType == FBView.inviteView) {
            Singleton<cFBInviteView>.Instance.Close();
        } else {
            Singleton<cFriendsLBView>.Instance.Close();
        }
    }
}

/*
 * Click handler on an invite row that sends an invite to the Id stored in that row's refs.
 */
using UnityEngine;

public class eFBInviteCell : MonoBehaviour {

    public rFBInviteScrollCell refs;
    public void OnClick () {
        Singleton<cFBInviteFriends>.Instance.SendInvite(refs.Id);
    }
}

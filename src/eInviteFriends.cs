/*
 * Click handler that shows the invite view when the network is available, otherwise the
 * internet-required dialog.
 */
using UnityEngine;

public class eInviteFriends : MonoBehaviour {

    public void OnClick () {
        if(cUtils.IsNetWorkAvailable ()){
            Singleton<cFBInviteFriends>.Instance.ShowInviteView();
        }else{
            cHudDialogs.ShowInternetRequiredDlg();   
        }
    }
}

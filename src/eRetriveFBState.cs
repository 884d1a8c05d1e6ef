/*
 * On click, shows the internet-required dialog when the device reports no network, and otherwise
 * calls cFBStateManager.Retrieve.
 */
using UnityEngine;
using DG.Tweening;

public class eRetriveFBState : MonoBehaviour
{

    public void OnClick()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            cHudDialogs.ShowInternetRequiredDlg();
            return;
        }

        cFBStateManager.Retrieve();
    }
}

/*
 * On click, shows the internet-required dialog when offline; when online, it starts a login only
 * if the user is not already logged in, and otherwise does nothing.
 */
using UnityEngine;

public class eFBConnect : MonoBehaviour
{

    public void OnClick()
    {       
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                cHudDialogs.ShowInternetRequiredDlg();
            }
            else
            {
                if (!cFBStateManager.IsUserLoggedIn())
                {
                    cFBStateManager.LoginUser();                      
                }

            }
        
    }
}

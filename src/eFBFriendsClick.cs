/*
 * On click, queries cFBStateManager.IsUserLoggedIn.
 */
using UnityEngine;

public class eFBFriendsClick : MonoBehaviour 
{
    public void OnClick()
    {
        cFBStateManager.IsUserLoggedIn();
    }
}

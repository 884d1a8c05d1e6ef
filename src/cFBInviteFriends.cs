using System;
using System.Collections;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Invites Facebook friends to the game: the invite list, the invite itself, and the list offered
/// once a session after a power-up.
/// </summary>
public class cFBInviteFriends : Singleton<cFBInviteFriends>
{
	bool inviteDlgShownThisSession = false;

	/// <summary>
	/// Opens the invite list for a logged-in player; any other player is asked to log in first.
	/// </summary>
	public void ShowInviteView()
	{
		if (cFBStateManager.IsUserLoggedIn())
		{
			Singleton<cFBInviteView>.Instance.Open();
		}
		else
		{
			cFBStateManager.LoginUser();
		}
	}

	/// <summary>
	/// A friend's row and the bulk row ("0") both send the game's app invite; the answer comes
	/// back through cFacebook.
	/// </summary>
	public void SendInvite(string friendId)
	{
		cLoadingView.Show();
		FB.Mobile.AppInvite(new Uri(gSimulation.adjustGoogleStoreURL), new Uri(FBConstants.LEVELUP_SHARE_IMAGE_LINK), Singleton<cFacebook>.Instance.InviteFriendsSuccededEvent);
	}

	public void InviteFriendsResult(IAppInviteResult result)
	{
		if (result.Error != null)
		{
			Debug.Log("Invite friends Error: " + result.Error);
		}
		else
		{
			Debug.Log("Invite friends Result: " + result.RawResult);
		}
	}

	/// <summary>
	/// After a power-up the invite list shows once a session, 3 s later, for a logged-in player
	/// who has friends to invite.
	/// </summary>
	public void WaitAndShowInviteDlg()
	{
		if (!inviteDlgShownThisSession)
		{
			StartCoroutine(ShowInviteDlg());
		}
	}

	IEnumerator ShowInviteDlg()
	{
		yield return new WaitForSeconds(3.0f);
		if (!inviteDlgShownThisSession && cFBStateManager.IsUserLoggedIn() && cUtils.IsNetWorkAvailable() &&
		    Singleton<cFBFriends>.Instance.invitableFriendsList.Count > 0)
		{
			inviteDlgShownThisSession = true;
			Singleton<cFBInviteView>.Instance.Open();
		}
	}
}

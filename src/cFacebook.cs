using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// All FB level graph calls for for auth  
/// </summary>

public class cFacebook : Singleton<cFacebook>
{
	string FBAppPackage = "com.facebook.katana";

	/// <summary>
	/// The only permission asked for when posting a score needs publishing.
	/// </summary>
	private static IEnumerable<string> publishPermissions = new string[] { "publish_actions" };
	
	//Begin facebook API methods , level 3 fb calls

	public void InviteFriend()
	{
		//for testing only
		GetInvitableFriendsData();
	}


	//FB Leaderboards API Methods (level 2 FB calls)
	public void PostScore(int score=10000)
	{
		//makes a call on to facebook /me/scores api
		if (cFBStateManager.IsUserLoggedIn())
		{
			var parms = new Dictionary<string, string> () 
			{ 
				{ "score", score.ToString() }
			};

			FB.API("/me/scores", HttpMethod.POST, PostScoreResult, parms);
		}
	}

	public void PostScoreResult(IGraphResult result)
	{
		if (result.Error != null)
		{
			Singleton<cFBFriendsLeaderboard>.Instance.PostScoreFailed(result.Error);
		}
		else
		{
			Singleton<cFBFriendsLeaderboard>.Instance.PostScoreSuccess(result);
		}
	}

	//Login API Methods (level 2 FB calls)
	public void GetPublishActionsPermission()
	{
		FB.LogInWithPublishPermissions(publishPermissions, RequestPermissoinsResult);
	}

	public void RequestPermissoinsResult(ILoginResult result)
	{
		if (result.Error != null)
		{
			Debug.Log ("Error getting publish_actions PERMISSON!!!");
		}
		else
		{
			Debug.Log ("publish_actions PERMISSON Result: " + result.RawResult);
		}
	}

	public void InviteFriendsSuccededEvent(IAppInviteResult result)
	{
		cLoadingView.Hide ();
		Singleton<cFBInviteFriends>.Instance.InviteFriendsResult(result);
	}


	//Graph API Methods (level 2 FB calls)
	public bool HasPublishPermission()
	{
        if (cFBStateManager.IsUserLoggedIn()) {
            Debug.Log("Permissions granted: \n" + Utilities.ToCommaSeparateList(AccessToken.CurrentAccessToken.Permissions));
            // The check is a substring test on the comma-joined permission list, not an exact
            // match on each entry.
            return Utilities.ToCommaSeparateList(AccessToken.CurrentAccessToken.Permissions).Contains("publish_actions");
        }
		return false;
	}

	public bool HasUserFriendsPermission()
	{
		// Reads CurrentAccessToken with no login check, unlike HasPublishPermission, so it throws
		// when there is no token.
		return Utilities.ToCommaSeparateList(AccessToken.CurrentAccessToken.Permissions).Contains("user_friends");
	}

	/// get friends using graph API me?fields=friends.fields(name,first_name,picture)
	public void GetFBFriends()
	{
		//makes a call on to facebook using /me/?fields=... api (level 3 FB call)
		if (cFBStateManager.IsUserLoggedIn())
		{
			// The scores sub-field is requested here, and each friend's Score is read from it when
			// the friend entries are built.
			FB.API("/me?fields=friends{name,first_name,id,scores{score,application},picture}", HttpMethod.GET, GetFBFriendsResult);
		}
	}

	public void GetFBFriendsResult(IGraphResult result)
	{
		if (result.Error != null)
		{
			Debug.Log("Get friends Error: \n" + result.Error);
		}
		else
		{
			Singleton<cFBFriends>.Instance.GetFBFriendsResult(result);
		}
	}
	

	//FB UTILS
	public bool IsAppInstalled(string bundleID)
	{
		// Create a AndroidJavaClass object to access the unity player class.
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		// Then use it to get the current activity.
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		// Get the package manager.
		AndroidJavaObject packageMgr = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		
		AndroidJavaObject intentResult = null;
		
		try 
		{ 
			intentResult = packageMgr.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
		}
		catch(Exception e)
		{
			Debug.Log("exception" + e.Message);
		}
		
		if (intentResult == null)
			return false;
		return true;
	}

	public void DownloadImage(string url)
	{
		Debug.Log ("DP URL: " + url);
		StartCoroutine (fetchProfilePic (url));
	}

	public IEnumerator fetchProfilePic(string url)
	{
		// A failed download keeps the image there was, and the menu is reopened only when it is
		// already marked open.
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			gSimulation.fbImage = www.texture;
		}
		www.Dispose();
		if (gSimulation.isMenuOpened) 
		{
			cMainMenu.ShowMenuDialog ();
		}
	}

	public void GetInvitableFriendsData()
	{
		// Only the first page is fetched, with limit 500; the paging links in the response are not
		// followed.
		FB.API("/me/invitable_friends?fields=name,first_name,id,picture&limit=500", HttpMethod.GET, InivitableFreindsCallback);
	}

	public void InivitableFreindsCallback(IGraphResult result)
	{
		if (result.Error == null)
		{
			Singleton<cFBFriends>.Instance.GetInivitableFreindsCallback(result);
		}
		else
		{ 
			Debug.Log("Error Getting Invitable friends " + result.Error);		
		}
	}
}

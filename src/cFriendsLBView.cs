/*
 * Opens the Scores leaderboard. After network and login checks it reports analytics and shows the
 * shared FB UI in leaderboard mode. It then refreshes the local player's score and lists every
 * friend in descending score with a rank prefix, highlighting the player's row. Close hides the
 * view and destroys the cells. GetUserFriendsNumber buckets the friend count for analytics.
 */
using System.Collections.Generic;
using System;

public class cFriendsLBView : Singleton<cFriendsLBView>
{
	rFBUI refs;

	const string PLAYER_SCORE_CELL_BG = "PlayerScoreCellBg";
	int maxCountOnDisplay = 7;
	
	public void Open()
	{
		if (!cUtils.IsNetWorkAvailable())
		{
			cHudDialogs.ShowInternetRequiredDlg();
			return;
		}
		
		if (!cFBStateManager.IsUserLoggedIn())
		{
			cHudDialogs.ShowFBConnectDialog();
			return;
		}

		cAnalyticsInterface.ScoresClicked();
		// A non-empty list sends two events: "Has", then the size bucket.
		if (Singleton<cFBFriends>.Instance.friendsList.Count>0)
		{
			cAnalyticsInterface.HasFacebookFriends("Has");
			cAnalyticsInterface.HasFacebookFriends(GetUserFriendsNumber());
		}
		
		refs = cUI.refs.FBUIRefs;
		refs.UI.SetActive (true);
		cHudDialogs.refs.dialogBlocker.SetActive (true);
		refs.ScrollView.SetActive (true);
		
		refs.viewType = FBView.leaderboardView;
		refs.title.text = "Scores";
		refs.scrollCamera.transform.localPosition = new UnityEngine.Vector3 (2000, 1950, 0);
		
		// The UI is already active here, so an empty list leaves the view open with no rows.
		if (Singleton<cFBFriends>.Instance.friendsList.Count == 0)
		{
			cAnalyticsInterface.HasFacebookFriends("0");
			return;
		}

		// The player's score is updated before sorting so the rank shown reflects the current coin
		// score.
		Singleton<cFBFriends>.Instance.friendsList.Find(x => x.Id==cFBStateManager.fbId).Score = cMasterPrefs.Instance.CoinScore;

		// This sorts cFBFriends.friendsList itself in place, so its order changes for other
		// readers too.
		List<mFBFriend> friends = Singleton<cFBFriends> .Instance.GetScoreSortedFriendsList ();
		RemovAllChild (refs.uiGrid.gameObject);

		// Rank follows sorted position, so friends with equal scores still get different ranks.
		int rank = 1;
		foreach (mFBFriend leader in friends)
		{
			UnityEngine.GameObject scrollCell = UnityEngine.GameObject.Instantiate (refs.cell);
			rFriendScrollCell cell = scrollCell.GetComponent<rFriendScrollCell> ();
			cell.name.text = rank.ToString() + " " + cUtils.GetTruncatedName(leader.Name, 15);
			cell.score.text = leader.Score.ToString();
			scrollCell.transform.parent = refs.uiGrid.transform;
			scrollCell.transform.localScale = UnityEngine.Vector3.one;
			scrollCell.transform.localPosition = UnityEngine.Vector3.zero;

			if (leader.Id.Equals(cFBStateManager.fbId))
			{
				cell.cellBg.spriteName = PLAYER_SCORE_CELL_BG;
				cell.cellBg.transform.localScale = new UnityEngine.Vector3(470, 95, 0);
			}

			refs.uiGrid.Reposition ();
			rank++;
		}
		
		refs.uiGrid.Reposition ();

		// Scroll detection turns on at seven or more rows.
		if (friends.Count >= maxCountOnDisplay)
			refs.scrollDetector.SetActive(true);
		else
			refs.scrollDetector.SetActive(false);
	}

	public void Close()
	{
		refs.UI.SetActive (false);
		refs.ScrollView.SetActive (false);
		RemovAllChild (refs.uiGrid.gameObject);
		cHudDialogs.refs.dialogBlocker.SetActive (false);
	}

	public void RemovAllChild(UnityEngine.GameObject parent)
	{
		for (int i=parent.transform.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Transform child = parent.transform.GetChild(i);
			child.transform.parent = null;
			UnityEngine.GameObject.Destroy(child.gameObject);
		}
	}

	public string GetUserFriendsNumber()
	{
		// Each bucket is named by its upper bound: 7 gives "10", 26 gives "50", 101 gives "100+",
		// and 0 gives an empty string. The count includes the local player's entry.
		if (Singleton<cFBFriends>.Instance.friendsList.Count>100)
			return "100+";
		else if (Singleton<cFBFriends>.Instance.friendsList.Count>50 && Singleton<cFBFriends>.Instance.friendsList.Count<=100)
			return "100";
		else if (Singleton<cFBFriends>.Instance.friendsList.Count>25 && Singleton<cFBFriends>.Instance.friendsList.Count<=50)
			return "50";
		else if (Singleton<cFBFriends>.Instance.friendsList.Count>10 && Singleton<cFBFriends>.Instance.friendsList.Count<=25)
			return "25";
		else if (Singleton<cFBFriends>.Instance.friendsList.Count>5 && Singleton<cFBFriends>.Instance.friendsList.Count<=10)
			return "10";
		else if (Singleton<cFBFriends>.Instance.friendsList.Count>0 && Singleton<cFBFriends>.Instance.friendsList.Count<=5)
			return "5";
		else return string.Empty;
	}
}

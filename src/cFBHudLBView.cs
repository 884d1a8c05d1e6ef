using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

public class cFBHudLBView : Singleton<cFBHudLBView>
{
	rFBUI refs;
	List<mFBFriend> friendsList;
	List<mFBFriend> hudScoresList;

	/// <summary>
	/// -1 means no friend above the player to overtake; OvertakeFriend resets it to this value.
	/// </summary>
	public int scoreFriendAhead = -1;
	public int scoreFriendBehind;
	string nameFriendBhind = string.Empty;

	public UILabel userHudScoreLbl;

	public bool isInitialized = false;

	/// <summary>
	/// The HUD is drawn only when the main menu is active, and isInitialized is set only then, so
	/// OvertakeFriend stays inactive until the list first arrives on the main menu.
	/// </summary>
	public void Init(List<mFBFriend> list)
	{
		friendsList = list;
		if (cUI.activeId == cUI.UI.mainMenu)
		{
			isInitialized = true;
			ShowFriendsScoreOnHud();
		}
	}

	void RefreshFriendLists()
	{
		friendsList = Singleton<cFBFriends>.Instance.friendsList;
	}

	public void ShowFriendsScoreOnHud()
	{
		refs = cUI.refs.FBUIRefs;
		//if user not logged in and groomed data then return
		if (!(cFBStateManager.IsUserLoggedIn()) || refs == null || friendsList.Count == 0)
		{
			Debug.Log("Not initialized");
			return;
		}
		else
		{
			if (hudScoresList!=null)
			hudScoresList.Clear();

			hudScoresList = GetHudScoresList();
			SetData();
		}
		refs.hudScoresView.SetActive(true);
		refs.ConnectFBBtn.SetActive(false);
	}

	void SetData()
	{
		if (friendsList.Count == 0)
		{
			return;
		}

		// With only the player in the list, one slot shows the player's own score and the other
		// slots are hidden.
		if (friendsList.Count == 1)
		{
			//ONLY 1 FREIND (LOCAL USER) ON LIST
			refs.mid.name.text = string.Empty;
			refs.mid.bgSprite.spriteName = "score_me";
			refs.mid.bgSprite.MakePixelPerfect();
			refs.mid.score.text = hudScoresList[0].Score.ToString();
			refs.top.gameObject.SetActive(false);
			refs.bottom.gameObject.SetActive(false);
			return;
		}


		//Position 1 Setting
		refs.top.name.text = cUtils.GetTruncatedName(hudScoresList[0].Name, 10);
		refs.top.score.text = hudScoresList[0].Score.ToString();

		//Position 2 Setting
		refs.mid.name.text = cUtils.GetTruncatedName(hudScoresList[1].Name, 10);
		refs.mid.score.text = hudScoresList[1].Score.ToString();

		//check if user is at top or middle and update labels accordingly
		if (hudScoresList[0].Id.Equals(cFBStateManager.fbId)) 
		{
			refs.top.name.text = string.Empty;
			refs.top.bgSprite.spriteName = "score_me";
			refs.top.bgSprite.MakePixelPerfect();
			// The player is first, so the friend behind is in slot two; slot three, when present,
			// overwrites this below.
			scoreFriendBehind = hudScoresList[1].Score;			//top position setting 
			nameFriendBhind = hudScoresList[1].Name;
			userHudScoreLbl = refs.top.score;
		}
		else
		{
			refs.top.name.text = cUtils.GetTruncatedName(hudScoresList[0].Name, 10);
			refs.top.bgSprite.spriteName = "score_friend";
			refs.top.bgSprite.MakePixelPerfect();
		}

		if (hudScoresList[1].Id.Equals(cFBStateManager.fbId))
		{
			refs.mid.name.text = string.Empty;
			refs.mid.bgSprite.spriteName = "score_me";
			refs.mid.bgSprite.MakePixelPerfect();
			scoreFriendAhead = hudScoresList[0].Score;		//middle position setting
			userHudScoreLbl = refs.mid.score;
		}
		else
		{
			refs.mid.name.text = cUtils.GetTruncatedName(hudScoresList[1].Name, 10);
			refs.mid.bgSprite.spriteName = "score_friend";
			refs.mid.bgSprite.MakePixelPerfect();
		}

		//setting bottom position label
		if (hudScoresList.Count == 3)
		{
			refs.bottom.gameObject.SetActive(true);
			refs.bottom.name.text = cUtils.GetTruncatedName(hudScoresList[2].Name, 10);
			refs.bottom.score.text = hudScoresList[2].Score.ToString();
			scoreFriendBehind = hudScoresList[2].Score;		//bottom
			nameFriendBhind = hudScoresList[2].Name;
		}
		else
		{
			refs.bottom.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns up to three entries around the player: the one above (if any), the player, and the
	/// one below (if any). Example: a list of 5 with the player at index 2 gives indices 1, 2, 3;
	/// the player at index 0 gives 0, 1.
	/// </summary>
	List<mFBFriend> GetHudScoresList()
	{
		List<mFBFriend> returnList = new List<mFBFriend>(3);
		int playersIndex = -1;

		for (int i=0; i<friendsList.Count; i++)
		{
			if (friendsList[i].Id.Equals(cFBStateManager.fbId))
			{
				playersIndex = i;
				break;
			}
		}

		// If the player's id is not found, playersIndex stays -1, and friendsList[-1] below
		// throws.
		if (playersIndex-1>=0)
		{
			returnList.Add(friendsList[playersIndex-1]);			//Position 1
			returnList.Add(friendsList[playersIndex]);				//Position 2 (player' position) in list
		}
		else
		{
			returnList.Add(friendsList[playersIndex]);
		}

		if (playersIndex+1 < friendsList.Count)						//position 3
		{
			returnList.Add(friendsList[playersIndex+1]);
		}

		return returnList;
	}

	//called by cBanker when a banked coin lifts the coin score past the friend ahead
	public void OvertakeFriend()
	{
		//if user not logged in and groomed data then return
		if (!(cFBStateManager.IsUserLoggedIn()) || isInitialized == false || cUI.activeId!=cUI.UI.mainMenu)
		{
			return;
		}

		// Reset first so a later score does not trigger the overtake again before fresh neighbours
		// are worked out.
		scoreFriendAhead = -1;			//disable overtake condition check on next score
		PlayTween(true);				//tween for UI showing parting 'GOOD JOB' stuff
		StartCoroutine(WaitAndSetData());
	}

	/// <summary>
	/// The one-second wait lets the fade-out tween finish before the list is re-sorted and redrawn.
	/// </summary>
	IEnumerator WaitAndSetData()
	{
		yield return new WaitForSeconds(1.0f);
		Singleton<cFBFriends>.Instance.UpdateUserScoreInList();
		RefreshFriendLists();
		ShowFriendsScoreOnHud();
		PlayTween(false);

		StartCoroutine(ShareScreenshot());
	}

	IEnumerator ShareScreenshot()
	{
		//show sharedialog (delay for ui tweening) 
		yield return new WaitForSeconds(1.0f);

		Singleton<cFBPost>.Instance.ShowPostDialog(cFBPost.Placement.ScoreTakeOver, nameFriendBhind);
	}

	void PlayTween(bool forward)
	{
		foreach (TweenAlpha tweenAlphha in refs.labelsTweenAlpha)
		{
			tweenAlphha.enabled = true;
			tweenAlphha.Play(forward);
		}
	}
}

/*
 * Keeps the two friend lists behind the Facebook views: friends with scores, and invitable
 * friends. LoadFBFriends asks cFacebook for both, and cFacebook's callbacks pass the raw Graph
 * responses to GetFBFriendsResult and GetInivitableFreindsCallback, which rebuild the lists from
 * the JSON. The friends list starts with the local player, built from cFBStateManager and the coin
 * score. It is then sorted by descending score and handed to cFBHudLBView.Init. The invitable list
 * is sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Facebook.Unity;
using Newtonsoft.Json;

/// <summary>
/// Centeral class for all FB Frineds related stuffs
/// </summary>

public class cFBFriends : Singleton<cFBFriends>
{
	/// <summary>
	/// Sorting and refilling work on this same list object, so views holding the reference see each
	/// reorder.
	/// </summary>
	public List<mFBFriend> friendsList = new List<mFBFriend>();
	public List<mFBFriend> invitableFriendsList = new List<mFBFriend>();

	//connect to facebook and load fb friends
	public void LoadFBFriends()
	{
		Singleton<cFacebook>.Instance.GetFBFriends();
		Singleton<cFacebook>.Instance.GetInvitableFriendsData();
	}

	/// <summary>
	/// Runs once per friends response and fills the list afresh: the local player first, then
	/// every friend.
	/// </summary>
	public void GetFBFriendsResult(IGraphResult result)
	{
		friendsList.Clear();
		mFBFriend localPlayer = new mFBFriend();
		localPlayer.Name = cFBStateManager.fbName;
		localPlayer.FirstName = cFBStateManager.fbFirstName;
		localPlayer.Id = cFBStateManager.fbId;
		localPlayer.Score = cMasterPrefs.Instance.CoinScore;
		localPlayer.ImageUrl = cFBStateManager.fbPictureUrl;
		friendsList.Add(localPlayer);

		// Parses in stages: each nested value is turned back into text with ToString and parsed
		// again. A response without a "friends" key throws from the indexer.
		Dictionary<string,object> responceDic = JsonConvert.DeserializeObject<Dictionary<string,object>>(result.RawResult);
		Dictionary<string,object> friendsDic = JsonConvert.DeserializeObject<Dictionary<string,object>>(responceDic["friends"].ToString());
		List<object> friendsListDic = new List<object>();

		// Without "data" the loop is skipped and the list holds only the local player.
		if (friendsDic.ContainsKey("data"))
		{
			friendsListDic = JsonConvert.DeserializeObject<List<object>>(friendsDic["data"].ToString());
		}

		for (int i=0; i<friendsListDic.Count; i++)
		{
			Dictionary<string,object> frndDic = JsonConvert.DeserializeObject<Dictionary<string,object>>(friendsListDic[i].ToString());

			if (frndDic!=null)
			{
				friendsList.Add(new mFBFriend(frndDic));
			}
		}
		// Descending by score, for example 300, 500, 100 becomes 500, 300, 100. List.Sort is
		// unstable, so equal scores may swap order.
		friendsList = SortOnScore(friendsList);
		Singleton<cFBHudLBView>.Instance.Init(friendsList);
	}
	
	public static List<mFBFriend> SortOnScore(List<mFBFriend> myList)
	{
		// Comparing b to a instead of a to b puts the highest score first.
		myList.Sort(delegate (mFBFriend a, mFBFriend b) {
			return b.Score.CompareTo(a.Score);
		});
		return myList;
	}

	public static List<mFBFriend> SortOnName(List<mFBFriend> myList)
	{
		myList.Sort(delegate (mFBFriend a, mFBFriend b) {
			return a.Name.CompareTo(b.Name);
		});
		return myList;
	}

	// Get value from Dictionary by Key
	string getDataValueForKey(Dictionary<string, object> dict, string key)
	{
		object objectForKey;
		if (dict.TryGetValue(key, out objectForKey))
		{
			return (string)objectForKey;
		}
		return string.Empty;
		
	}

	//called by Friends Score LB button
	public List<mFBFriend> GetScoreSortedFriendsList()
	{
		return SortOnScore(friendsList);
	}

	public void UpdateUserScoreInList()
	{
		// The local player's entry is found by the same id it was given in GetFBFriendsResult,
		// then the list is re-sorted so its position follows the new score.
		friendsList.Find(x => x.Id==cFBStateManager.fbId).Score = cMasterPrefs.Instance.CoinScore;
		friendsList = SortOnScore(friendsList);
	}

	//get inviteable friends list
	public void GetInivitableFreindsCallback(IGraphResult result)
	{
		Debug.Log("InivitableFreindsDataCallback Success....");

		try
		{
			if (result.Error == null)
			{
				if (result.RawResult != null)
				{
					Debug.Log("inivite responce: " + result.RawResult);

					Dictionary<string,object> responceDic = JsonConvert.DeserializeObject<Dictionary<string,object>>(result.RawResult);
					if (responceDic != null)
					{
						Debug.Log("dictionary retrvd" + responceDic.Keys.ToString());
						// This is inside the try, so a missing "data" key or malformed JSON is
						// only logged.
						List<object> responceDataList = JsonConvert.DeserializeObject<List<object>>(responceDic["data"].ToString());
						Debug.Log ("data List dic retrvd" + responceDataList.Count);
						// Clearing comes after the data array parsed, so a response that fails
						// before this point keeps the previous invitable list.
						invitableFriendsList.Clear();

						for (int i=0; i<responceDataList.Count; i++)
						{
							Dictionary<string, object> frndDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(responceDataList[i].ToString());
							if (frndDic!=null)
							{
								invitableFriendsList.Add(new mFBFriend(frndDic));
							}
						}
						invitableFriendsList = SortOnName(invitableFriendsList);
					}
					else
					{
						Debug.Log("Dictionary is NULL...");
					}
				}
			}
			else
			{
				Debug.Log("invitable friends Callback Error: " + result.Error);
			}
		}
		catch (Exception e)
		{
			Debug.Log("invitable friends Callback Exception: " + e.Message);
		}
	}
}

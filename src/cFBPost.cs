/*
 * Shows the pre-share dialog for a level-up or for overtaking a friend, and stores the message,
 * image and link for that case. ShareLink later posts those stored values with FB.ShareLink, so it
 * depends on ShowPostDialog having run first. SetShareImagesLinks replaces the FBConstants image
 * links from a key dictionary. Without network, ShowPostDialog and ShareLink return at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class cFBPost : Singleton<cFBPost>
{
	public enum Placement
	{
		LevelUp,
		ScoreTakeOver
	}
	
	Placement placement;
	string dialogMessage;
	string shareMessage;
	string shareImageLink;
	Texture screenShot;
	
	public void ShowPostDialog(Placement _placement, string playerName = "") 
	{
		if (!cUtils.IsNetWorkAvailable())
		{
			return;
		}

		placement = _placement;
		if (placement == Placement.LevelUp)
		{
			//post data to show in image in notification along with the text message
			dialogMessage = FBConstants.POST_IMAGE_DLG_DESC_LEVELUP;	//dlg pre post text
			shareMessage = FBConstants.POST_IMAGE_MESSAGE_LEVELUP;	//notificaton text
			
			screenShot = cHudDialogs.refs.fbPostDlgLevelupImg;
			shareImageLink = FBConstants.LEVELUP_SHARE_IMAGE_LINK;
		}
		else if (placement == Placement.ScoreTakeOver)
		{
			//post data to show in image in notification along with the text message
			dialogMessage = FBConstants.POST_IMAGE_DLG_DESC_SCORE_TAKEOVER;	//dlg pre post text
			dialogMessage = dialogMessage.Replace("PLAYER_NAME", cUtils.GetTruncatedName(playerName,15));
			
			shareMessage = FBConstants.POST_IMAGE_MESSAGE_SCORE_TAKEOVER;	//notificaton text
			shareMessage = shareMessage.Replace("PLAYER_NAME", playerName);
			
			screenShot = cHudDialogs.refs.fbPostDlgScoreOvertakeImg;
			shareImageLink = FBConstants.SCORE_SHARE_IMAGE_LINK;
		}
		
		cHudDialogs.ShowFbPostDialog (screenShot, dialogMessage);
	}

	public void SetShareImagesLinks(Dictionary<string,object> keyDic)
	{
		if (keyDic.ContainsKey("level_up_share_image_link"))
		{
			// Only keys that are present replace a link; a missing key keeps the current value and
			// is logged.
			FBConstants.LEVELUP_SHARE_IMAGE_LINK = keyDic["level_up_share_image_link"].ToString();
		}
		else
		{
			Debug.Log("KEY_LEVELUP_IMAGE_LINK NOT FOUND");
		}
		
		if (keyDic.ContainsKey("score_share_image_link"))
		{
			FBConstants.SCORE_SHARE_IMAGE_LINK = keyDic["score_share_image_link"].ToString();
		}
		else
		{
			Debug.Log("KEY_LEVELUP_IMAGE_LINK NOT FOUND");
		}
	}

	public void ShareLink()
	{
		if (!cUtils.IsNetWorkAvailable())
		{
			return;
		}
		cLoadingView.Show ();
		// The loading view shown above stays up until Callback hides it, on error or success
		// alike.
		FB.ShareLink(
			new System.Uri(gSimulation.adjustGoogleStoreURL),
			string.Empty,	//caption is not used by facebook 
			shareMessage,
			new System.Uri(shareImageLink),
			Callback);
	}

	private void Callback(IShareResult result)
	{
		if (result.Error != null)
		{
			Debug.Log("Share Screenshot Result Error" + result.Error);
		}
		else
		{
			Debug.Log("Share Screenshot Result" + result.RawResult);
		}

		cLoadingView.Hide ();
	}
}

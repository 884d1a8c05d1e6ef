/*
 * Fills the shared FB dialog with the invite view: after a network check it shows the UI, clears
 * the grid and adds one cell per invitable friend from cFBFriends, with a bulk-invite cell before
 * each group of ten. Close hides the UI and destroys the cells.
 */
using System.Collections.Generic;

using UnityEngine;
public class cFBInviteView : Singleton<cFBInviteView>
{
	rFBUI refs;
	int maxCountToDisableScroll = 10;
	
	public void Open()
	{
		if (!cUtils.IsNetWorkAvailable())
		{
			cHudDialogs.ShowInternetRequiredDlg();
			return;
		}

		refs = cUI.refs.FBUIRefs;
		refs.UI.SetActive (true);
		cHudDialogs.refs.dialogBlocker.SetActive (true);
		refs.ScrollView.SetActive (true);
		
		refs.viewType = FBView.inviteView;
		refs.title.text = "Play with Friends";
		refs.scrollCamera.transform.localPosition = new Vector3 (2000, 1950, 0);
		
		List<mFBFriend> friendList = Singleton<cFBFriends>.Instance.invitableFriendsList;
		RemovAllChild (refs.uiGrid.gameObject);

		for (int i=0;i<friendList.Count;i++) 
		{
			mFBFriend frnd = friendList[i];
			// Twenty-three friends give bulk cells before indexes 0, 10 and 20, so 26 cells in
			// all.
			if (i%maxCountToDisableScroll == 0)
			{
				AddCell("0", string.Empty, true);	//first cell with bulk invite button instead of single
			}

			AddCell(frnd.Id, frnd.Name);
		}
		
		refs.uiGrid.Reposition ();

		// Scroll detection turns on at ten or more friends, counted without the bulk cells.
		if (friendList.Count >= maxCountToDisableScroll)
			refs.scrollDetector.SetActive(true);
		else
			refs.scrollDetector.SetActive(false);

	}

	void AddCell(string id, string name, bool isBulkInvite=false)
	{
		
		GameObject scrollCell = GameObject.Instantiate (refs.inviteCell);
		rFBInviteScrollCell cell = scrollCell.GetComponent<rFBInviteScrollCell> ();
		
		cell.Id = id;
		cell.name.text = cUtils.GetTruncatedName(name, 15);
		
		// Scale and position are reset after parenting so the cell takes the grid's space before
		// Reposition lays it out.
		scrollCell.transform.parent = refs.uiGrid.transform;
		scrollCell.transform.localScale = Vector3.one;
		scrollCell.transform.localPosition = Vector3.zero;
		
		cell.dragCamera.draggableCamera = refs.scrollCamera;
		
		if (isBulkInvite)
		{
			NGUITools.SetActive (cell.bulkInviteGrp,true);
			NGUITools.SetActive (cell.singleInviteGrp,false);
		}
		
		refs.uiGrid.Reposition ();
	}

	public void Close()
	{
		refs.UI.SetActive (false);
		refs.ScrollView.SetActive (false);
		RemovAllChild (refs.uiGrid.gameObject);
		cHudDialogs.refs.dialogBlocker.SetActive (false);
	}

	public void RemovAllChild(GameObject parent)
	{
		// Walks backwards because detaching a child shifts the indexes of the ones after it.
		// Destroy only takes effect at the end of the frame, so detaching first removes the cells
		// from the grid right away, before Open adds new ones.
		for (int i=parent.transform.childCount - 1; i >= 0; i--)
		{
			Transform child = parent.transform.GetChild(i);
			child.transform.parent = null;
			GameObject.Destroy(child.gameObject);
		}
	}
}

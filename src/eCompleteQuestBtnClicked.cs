/*
 * Opens the quest UI after first setting the coin lab as its redirect-on-close target.
 */
using UnityEngine;

public class eCompleteQuestBtnClicked : MonoBehaviour {
	
	void OnClick()
	{
		cUI.redirectOnCloseUI = cUI.UI.coinLab;
		cUI.SetUI( cUI.UI.quest );
	}
}

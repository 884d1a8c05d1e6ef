/*
 * On click, hides the hidden box object, then closes the hidden box and prizes dialog.
 */
using UnityEngine;

public class eHidePrizeAndHiddenBoxDialogue : MonoBehaviour {

	public GameObject hiddenBox;

	void OnClick()
	{
		NGUITools.SetActive (hiddenBox, false);
		cHudDialogs.HideHiddenBoxAndPrizesDialogue ();
	}
}

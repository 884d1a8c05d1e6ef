/*
 * On click, has the controller lock the prize buttons and reveal the hidden box, then hides this
 * button.
 */
using UnityEngine;

public class eGetHiddenBoxPrize : MonoBehaviour {
	public cPrizeAndHiddenBoxDialogue controller;

	void OnClick()
	{
		controller.GetHiddenBoxPrize ();
		NGUITools.SetActive (this.gameObject, false);
	}
}

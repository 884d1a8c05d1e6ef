/*
 * Adds one spin token to the saved prefs, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusSpins1 : MonoBehaviour {

	private void OnClick()
	{
		cMasterPrefs.Instance.SpinTokens++;
		cPlayerEditor.Refresh();
	}

}

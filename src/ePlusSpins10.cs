/*
 * Adds count spin tokens, 10 by default, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusSpins10 : MonoBehaviour {

    public int count = 10;
	
    private void OnClick()
	{
        cMasterPrefs.Instance.SpinTokens+= count;
		cPlayerEditor.Refresh();
	}	

}

/*
 * On click, adds one XP and switches the UI to the player editor.
 */
using UnityEngine;

public class eEditorClick : MonoBehaviour
{
	void OnClick() 
    { 
	    cMasterPrefs.Instance.XP++;
        cUI.SetUI(cUI.UI.playerEditor);
    }
}

/*
 * Runs cQuest.OnClose first, then switches the UI to the main menu.
 */
using UnityEngine;

public class eQuestCloseClick : MonoBehaviour {
	
	void OnClick()
    {
        cQuest.OnClose();
        cUI.SetUI(cUI.UI.mainMenu);
    }	
}

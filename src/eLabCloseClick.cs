/*
 * On click, switches the UI to the main menu.
 */
using UnityEngine;

public class eLabCloseClick : MonoBehaviour {

	void OnClick()
	{
		cUI.SetUI( cUI.UI.mainMenu );
	}	
}

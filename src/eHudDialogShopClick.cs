/*
 * On click, closes the dialog and opens the shop, setting the main menu as both sender and return
 * screen; offerWallOpen sets the free-shop redirect.
 */
using UnityEngine;

public class eHudDialogShopClick : MonoBehaviour
{
	public bool offerWallOpen = false;
	void OnClick() 
	{
		cShop.isFreeShopRedirect = offerWallOpen;
		cHudDialogs.CloseDialog();
		cUI.redirectOnCloseUI = cUI.UI.mainMenu;
		cUI.sender = cUI.UI.mainMenu;
		cUI.SetUI(cUI.UI.shop);
	}
}

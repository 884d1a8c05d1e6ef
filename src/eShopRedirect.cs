/*
 * Opens the shop snapped to the bucks tab, returning to the coin lab on close.
 */
using UnityEngine;

public class eShopRedirect : MonoBehaviour
{
	void OnClick()
	{
		cUI.redirectOnCloseUI = cUI.UI.coinLab;
		cShop.SetCameraSnap( ShopCameraSnapTabs.snapBucks );

		cUI.sender = cUI.UI.coinLab;
    	cUI.SetUI(cUI.UI.shop);
	}
}

/*
 * Snaps the shop camera to this tab unless the free shop is open.
 */
using UnityEngine;

public class eTopItemClicked : MonoBehaviour {

	public ShopCameraSnapTabs snapToTab;
	
	void OnClick(){
		if (!cShop.isFreeShopOpen){
			cShop.SetCameraSnap(snapToTab);
			cShop.SnapCameraToTab();
		}
	}
}

/*
 * A redirected free shop or the plain shop returns to the main menu; otherwise it only hides the
 * free shop.
 */
using UnityEngine;

public class eShopCloseClicked : MonoBehaviour {

	public void OnClick()
	{
		if (cShop.isFreeShopOpen){
			if (cShop.isFreeShopRedirect){
				cUI.SetUI(cUI.UI.mainMenu);
			}else{
				cShop.HideFreeShopUI();
			}
		}
		else{
			cUI.SetUI(cUI.UI.mainMenu);
		}
	}
}

/*
 * Opens the free shop UI through cShop when clicked.
 */
using UnityEngine;

public class eOpenOfferWall : MonoBehaviour {
	
	void OnClick()
	{
		cShop.ShowFreeShopUI();		

	}
	
}

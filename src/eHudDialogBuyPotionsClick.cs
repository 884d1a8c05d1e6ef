/*
 * On click, starts the Buy1Potions purchase through cShop.
 */
using UnityEngine;

public class eHudDialogBuyPotionsClick : MonoBehaviour
{
	void OnClick() {
		cShop.Buy1Potions();
	}
}

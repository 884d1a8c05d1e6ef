/*
 * Closes the purchase dialog through cHudDialogs when clicked.
 */
using UnityEngine;

public class eShopDlgClosed : MonoBehaviour {

	public void OnClick()
	{
		cHudDialogs.ClosePurchaseDialog();
	}
}

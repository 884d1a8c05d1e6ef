/*
 * Closes the open HUD dialog, then calls the cShop purchase that matches the inspector-set bundle
 * type.
 */
using UnityEngine;

public class eBuyBundle : MonoBehaviour {

	public BundleType type;

	public void OnClick()
	{
		cHudDialogs.CloseDialog();
		if (type ==	BundleType.iBundle)
		{
			cShop.BuyIBundle();
		}
		if (type == BundleType.eBundle)
		{
			cShop.BuyEBundle();
		}
		if (type == BundleType.bBundle)
		{
			cShop.BuyBBundle();
		}
	}

}

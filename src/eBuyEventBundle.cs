/*
 * Calls cShop.BuyEBundle on click, without closing any dialog first.
 */
using UnityEngine;

public class eBuyEventBundle : MonoBehaviour {

	public void OnClick()
	{
		cShop.BuyEBundle();
	}
}

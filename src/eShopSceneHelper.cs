/*
 * Passes its object to cShop.OnOpen in Awake, before any Start runs.
 */
using UnityEngine;

public class eShopSceneHelper : MonoBehaviour {

	void Awake()
	{
		cShop.OnOpen (gameObject);
	}
}

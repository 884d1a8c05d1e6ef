/*
 * Passes its object to cShop.OnOpen when the shop scene wakes.
 */
using UnityEngine;

public class eShopSceneLoad : MonoBehaviour {
	void Awake() {
		cShop.OnOpen (gameObject);
	}
}

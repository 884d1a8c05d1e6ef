/*
 * Holds the egg event UI references set in the inspector: eggs, broken eggs, prize sprites, amount
 * labels, prize objects and the OK button.
 */
using UnityEngine;

public class pEventRefs : MonoBehaviour {
	public GameObject[] eggs;
	public GameObject[] brokenEggs;

	public UISprite[] 	BrokenEggSprites;
	public UISprite[]	prizeSprites;
	public UILabel[]	prizeAmount;
	public GameObject[] prizes;

	public GameObject 	OkBtn;
}

/*
 * Click handler for the three prize buttons. It hides the dialog, then spawns the prize prefab for
 * the id and color the controller chose in OnEnable for this button's type.
 */
using UnityEngine;

public class eGetSelectedPrize : MonoBehaviour {
	public enum PrizeType
	{
		Quest,
		Chip,
		Karma
	}
	public cPrizeAndHiddenBoxDialogue controller;
	public  PrizeType type;
	void OnClick()
	{
		cHudDialogs.HideHiddenBoxAndPrizesDialogue ();
		if (type == PrizeType.Quest) {
			// Element 0 holds the prize id and element 1 its color index, as stored by the
			// controller.
			GameObject mostNeededPrize = cSpawner.GetPrizePrefabObject (controller.questPrizeIdAndColor [0], controller.questPrizeIdAndColor [1]);
			cSpawner.DoPrizeSpawn (mostNeededPrize, false);
		} else if (type == PrizeType.Chip){
			GameObject mostNeededPrize = cSpawner.GetPrizePrefabObject (controller.chipPrizeIdAndColor [0], controller.chipPrizeIdAndColor [1]);
			cSpawner.DoPrizeSpawn (mostNeededPrize, false);
		} else if (type == PrizeType.Karma){
			GameObject mostNeededPrize = cSpawner.GetPrizePrefabObject (controller.karmaPrizeIdAndColor [0], controller.karmaPrizeIdAndColor [1]);
			cSpawner.DoPrizeSpawn (mostNeededPrize, false);
		}

	}
}

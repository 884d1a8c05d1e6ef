/*
 * Calls the Karma upgrade increment for the cannon slot, then refreshes.
 */
using UnityEngine;

public class ePlusLevelCannon : MonoBehaviour {

	private void OnClick()
	{
		cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaCannon);
		cPlayerEditor.Refresh();
	}

}

/*
 * Calls the upgrade increment for Chip upgrade 3, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelMagnet : MonoBehaviour {
	
	void OnClick()
	{
		cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 3);
		cPlayerEditor.Refresh();
	}

}

/*
 * Calls the upgrade increment for Special upgrade 1, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelRegen : MonoBehaviour {
	
	void OnClick()
	{
		cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 1);
		cPlayerEditor.Refresh();
	}
}

/*
 * Calls the upgrade increment for Special upgrade 3, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelLuckPrize : MonoBehaviour {
	
    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 3);
        cPlayerEditor.Refresh();
    }
}

/*
 * Calls the upgrade increment for Special upgrade 2, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelCap : MonoBehaviour {
	
    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 2);
        cPlayerEditor.Refresh();
    }
}

/*
 * Calls the upgrade increment for Special upgrade 4, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelLuckCoins : MonoBehaviour {
	
    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Special, 4);
        cPlayerEditor.Refresh();
    }
}

/*
 * Calls the upgrade increment for Chip upgrade 8, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelPrize : MonoBehaviour {

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 8);
        cPlayerEditor.Refresh();
    }
}

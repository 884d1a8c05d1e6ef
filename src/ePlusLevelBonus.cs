/*
 * Calls the upgrade increment for Chip upgrade 1, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelBonus : MonoBehaviour {

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 1);
        cPlayerEditor.Refresh();
    }
}

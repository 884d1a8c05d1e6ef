/*
 * Calls the upgrade increment for Chip upgrade 2, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelXP : MonoBehaviour {

    public int increase = 1;

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 2);
        cPlayerEditor.Refresh();
    }
}

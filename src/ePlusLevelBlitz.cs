/*
 * Calls the upgrade increment for Chip upgrade 5, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelBlitz : MonoBehaviour {

    public int increase = 1;

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 5);
        cPlayerEditor.Refresh();
    }
}

/*
 * Calls the upgrade increment for Chip upgrade 6, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelComet : MonoBehaviour {

    public int increase = 1;

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 6);
        cPlayerEditor.Refresh();
    }
}

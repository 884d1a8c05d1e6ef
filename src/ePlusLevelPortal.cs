/*
 * Calls the upgrade increment for Chip upgrade 7, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelPortal : MonoBehaviour {

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 7);
        cPlayerEditor.Refresh();
    }
}

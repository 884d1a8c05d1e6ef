/*
 * Calls the upgrade increment for Chip upgrade 10, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevelJoker : MonoBehaviour {

    public int increase = 1;

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 10);
        cPlayerEditor.Refresh();
    }
}

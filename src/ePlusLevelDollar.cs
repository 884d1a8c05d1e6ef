/*
 * Calls the upgrade increment for Chip upgrade 9, then refreshes cPlayerEditor view.
 */
using UnityEngine;

public class ePlusLevelDollar : MonoBehaviour {

    public int increase = 1;

    void OnClick()
    {        
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 9);
        cPlayerEditor.Refresh();
    }
}

/*
 * Calls the upgrade increment for Chip upgrade 4, then refreshes cPlayerEditor view.
 */
using UnityEngine;

public class ePlusLevelKarma : MonoBehaviour {

    public int increase = 1;
    
    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Chip, 4);
        cPlayerEditor.Refresh();
    }
	
}

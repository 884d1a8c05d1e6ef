/*
 * Calls the Karma upgrade increment for the mega dozer slot, then refreshes.
 */
using UnityEngine;

public class ePlusLevelDozer : MonoBehaviour {
	
    private void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaMegaDozer);
        cPlayerEditor.Refresh();
    }
}

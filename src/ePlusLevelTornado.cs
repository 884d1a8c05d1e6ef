/*
 * Calls the Karma upgrade increment for the tornado slot, then refreshes cPlayerEditor afterwards.
 */
using UnityEngine;

public class ePlusLevelTornado : MonoBehaviour {

    private void OnClick()
    {
        // Karma upgrade slot 5, the tornado's.
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaTornado);
        cPlayerEditor.Refresh();
    }
	
}

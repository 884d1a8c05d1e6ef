/*
 * Calls the Karma upgrade increment for the shield slot, then refreshes.
 */
using UnityEngine;

public class ePlusLevelCage : MonoBehaviour {

    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaShield);
        cPlayerEditor.Refresh();
    }
}

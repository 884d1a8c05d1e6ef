using UnityEngine;

public class ePlusLevelTornado : MonoBehaviour {

    private void OnClick()
    {
        // Karma upgrade slot 5, the tornado's.
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, 5);
        cPlayerEditor.Refresh();
    }
	
}

using UnityEngine;

public class ePlusLevelTornado : MonoBehaviour {

    private void OnClick()
    {
        // Karma upgrade slot 4, the same slot the cannon button raises.
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, 4);
        cPlayerEditor.Refresh();
    }
	
}

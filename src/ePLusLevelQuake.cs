/*
 * Raises the karma upgrade level for cKarmas.InstantKarmaPangaQuake, then refreshes the player
 * editor.
 */
using UnityEngine;
public class ePLusLevelQuake : MonoBehaviour
{
    void OnClick()
    {
        cUpgradesData.IncrementUpgradeLevel(UpgradeType.Karma, cKarmas.InstantKarmaPangaQuake);
        cPlayerEditor.Refresh();
    }
}

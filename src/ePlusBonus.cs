/*
 * Adds the count set in the Inspector to GoldBars, then refreshes the player editor.
 */
using UnityEngine;
public class ePlusBonus : MonoBehaviour
{
    public int count;

    void OnClick()
    {
        cMasterPrefs.Instance.GoldBars += count;
        cPlayerEditor.Refresh();
    }
}

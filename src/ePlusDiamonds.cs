/*
 * Adds the count set in the Inspector to Diamonds, then refreshes the player editor.
 */
using UnityEngine;
public class ePlusDiamonds : MonoBehaviour
{
    public int count;

    void OnClick()
    {
        cMasterPrefs.Instance.Diamonds += count;
        cPlayerEditor.Refresh();
    }
}

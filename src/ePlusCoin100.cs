/*
 * Adds increment, 100 by default, to Coins and refreshes the player editor.
 */
using UnityEngine;
public class ePlusCoin100 : MonoBehaviour
{
    public int increment = 100;

    void OnClick()
    {
        cMasterPrefs.Instance.Coins += increment;
        cPlayerEditor.Refresh();
    }
}

/*
 * Adds 10 to Coins and refreshes the player editor view.
 */
using UnityEngine;
public class ePlusCoins10 : MonoBehaviour
{
    void OnClick()
    {
        cMasterPrefs.Instance.Coins += 10;
        cPlayerEditor.Refresh();
    }
}

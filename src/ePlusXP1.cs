/*
 * Adds 1 XP to the saved prefs, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusXP1 : MonoBehaviour {

    private void OnClick()
    {
        cMasterPrefs.Instance.XP++;
        cPlayerEditor.Refresh();
    }

}

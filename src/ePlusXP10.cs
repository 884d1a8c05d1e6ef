/*
 * Adds 10 XP to the saved prefs, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusXP10 : MonoBehaviour {

    private void OnClick()
    {
        cMasterPrefs.Instance.XP += 10;
        cPlayerEditor.Refresh();
    }

}

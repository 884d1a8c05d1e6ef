/*
 * Adds count to InstantKarmaCount; the default 0 adds nothing unless set.
 */
using UnityEngine;

public class ePlusPotion : MonoBehaviour {

    public int count = 0;

    private void OnClick()
    {
        cMasterPrefs.Instance.InstantKarmaCount += count;
        cPlayerEditor.Refresh();
    }

}

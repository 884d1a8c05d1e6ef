/*
 * Raises the player level by 1, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusLevel1 : MonoBehaviour {

    private void OnClick()
    {
        cPlayerEditor.IncPlayerLevel(1);
        cPlayerEditor.Refresh();
    }

}

/*
 * Closes the prize cabinet's dialog when this object is clicked.
 */
using UnityEngine;

public class eConfirmCancel : MonoBehaviour {

    private void OnClick()
    {
        cPrizeCabinet.HideDialog();
    }
}

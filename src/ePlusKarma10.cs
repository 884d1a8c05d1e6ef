/*
 * Passes 10 to the current table's karma fill update, then refreshes.
 */
using UnityEngine;

public class ePlusKarma10 : MonoBehaviour {

    private void OnClick()
    {
        cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(10f);
        cPlayerEditor.Refresh();
    }

}

/*
 * Passes 1 to the current table's karma fill update, then refreshes.
 */
using UnityEngine;

public class ePlusKarma1 : MonoBehaviour {

    private void OnClick() 
    {
        cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(1f);
        cPlayerEditor.Refresh();       
    }


}

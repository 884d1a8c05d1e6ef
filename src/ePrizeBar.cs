/*
 * Adds prize dropper coins through cData, then redraws the HUD bar.
 */
using UnityEngine;

public class ePrizeBar : MonoBehaviour {

    void OnClick()
    {
        cData.AddPrizeDropperCoins();
        cHud.UpdatePrizeDropperBar();        
    }
	
}

/*
 * Sets the saved prize dropper coin count to zero on click.
 */
using UnityEngine;

public class eResetPrizeBar : MonoBehaviour {

    void OnClick()
    {
        cMasterPrefs.Instance.PrizeDropperCoins = 0;
    }
	
}

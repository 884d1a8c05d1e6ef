/*
 * On click, closes the current dialog, then starts the starter-bundle purchase through cShop.
 */
using UnityEngine;

public class eBuySBundle : MonoBehaviour
{
    void OnClick()
    {
        cHudDialogs.CloseDialog();			
        cShop.BuyStarterBundle();
    }
}

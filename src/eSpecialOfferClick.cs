/*
 * Click handler that shows the special offer dialog on the HUD.
 */
using UnityEngine;
public class eSpecialOfferClick : MonoBehaviour
{ 
    void OnClick()
    {
        cHudDialogs.ShowSpecialOfferDialog ();
    }
}

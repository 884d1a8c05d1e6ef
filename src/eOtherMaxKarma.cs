/*
 * Adds the economy's maximum karma amount and refreshes the HUD karma fill.
 */
using UnityEngine;
public class eOtherMaxKarma : MonoBehaviour
{
    void OnClick()
    {
        cData.AddKarma(gEconomy.generalSettings.maxKarma);
        cHud.UpdateKarmaFill(true);
    }
}

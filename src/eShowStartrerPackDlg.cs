/*
 * Shows the starter pack offer dialog and logs a UI-open event, unless a power-up is active.
 */
using UnityEngine;

public class eShowStartrerPackDlg : MonoBehaviour
{
    void OnClick()
    {
        if(cHud.isPowerUpActive())
        {
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
            return;
        }
        cHudDialogs.ShowStarterPackOfferDialog();
        cAnalyticsInterface.UIOpen("Starter Bundle UI Open", null);
    }
}

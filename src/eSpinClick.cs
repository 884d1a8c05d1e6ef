/*
 * Opens the grand wheel and logs a Spin menu choice, unless a power-up is active.
 */
using UnityEngine;
public class eSpinClick : MonoBehaviour
{
    void OnClick()
    {
        if(cHud.isPowerUpActive())
        {
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
            return;
        }
        cAnalyticsInterface.MenuSelected("Spin");
        cUI.SetUI(cUI.UI.grandWheel);
    }
}

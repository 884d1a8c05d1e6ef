/*
 * Opens the quest screen and records whether it was reached from the main menu; while a power-up
 * is active it only plays a sound.
 */
using UnityEngine;

public class eQuestClicked : MonoBehaviour
{

    public bool isMainMenuRedirect;

    void OnClick()
    {
        if (cHud.isPowerUpActive())
        {
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
            return;
        }        

        cAnalyticsInterface.MenuSelected("Quest");
        gSimulation.isMenuRedirected = isMainMenuRedirect;        
        cUI.SetUI(cUI.UI.quest);
    }
}

/*
 * Sets the menu-redirect flag, then opens the quest screen from the profile.
 */
using UnityEngine;
public class eProfileQuestClick : MonoBehaviour
{
    void OnClick()
    {
        gSimulation.isMenuRedirected = true;
        cUI.SetUI(cUI.UI.quest);
    }
}

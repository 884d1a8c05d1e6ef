/*
 * Clears the menu-redirect flag, then switches the UI back to the main menu.
 */
using UnityEngine;
public class eCloseClicked : MonoBehaviour
{
    void OnClick()
    {
        gSimulation.isMenuRedirected = false;
        cUI.SetUI (cUI.UI.mainMenu);
    }
}

/*
 * Opens the shop with the main menu as return target and sender, and logs the choice; during an
 * active power-up it only plays a sound.
 */
using UnityEngine;
public class eShopClick : MonoBehaviour
{
    public void OnClick()
    {
        if(cHud.isPowerUpActive())
        {
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
            return;
        }
        cAnalyticsInterface.MenuSelected("Shop");
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        cUI.sender = cUI.UI.mainMenu;
        cUI.SetUI(cUI.UI.shop);
    }
}

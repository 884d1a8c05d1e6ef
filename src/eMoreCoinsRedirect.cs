using UnityEngine;
/// <summary>
/// Sends the player to the shop, with the main menu as the return target and out-of-coins as the
/// sender.
/// </summary>
public class eMoreCoinsRedirect : MonoBehaviour
{
    public bool offerWallOpen;
    public bool sendEvent;

    void OnClick()
    {
        // With sendEvent set, a click during an active power-up only plays a sound; otherwise a
        // bank analytics event is logged before the shop opens.
        if (sendEvent)
        {
            if (cHud.isPowerUpActive())
            {
                cAudio.PlaySound(cAudio.Sound.tutorialProgress);
                return;
            }
            cAnalyticsInterface.BankFreeHud();
        }

        cShop.isFreeShopRedirect = offerWallOpen;
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        cUI.sender = cUI.UI.outOfCoins;
        gSimulation.isMenuRedirected = false;
        cUI.SetUI(cUI.UI.shop);
    }
}

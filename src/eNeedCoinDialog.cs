/*
 * Button handlers for a need-coins dialog: buy coins, watch a video, or jump to the shop, slot
 * machine or grand wheel.
 */
using UnityEngine;
public class eNeedCoinDialog : MonoBehaviour
{
    public void buyCoins()
    {
        cShop.Buy50Coins();
    }

    /// <summary>
    /// Each Visit method clears the menu-redirect flag and sets the main menu as both return target
    /// and sender before switching screens, then closes the dialog.
    /// </summary>
    public void VisitShop()
    {
        gSimulation.isMenuRedirected = false;
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        cUI.sender = cUI.UI.mainMenu;
        cUI.SetUI(cUI.UI.shop);
        cHudDialogs.CloseDialog();
    }

    public void VisitSlot()
    {
        gSimulation.isMenuRedirected = false;
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        cUI.sender = cUI.UI.mainMenu;
        cUI.SetUI(cUI.UI.slotMachine);
        cHudDialogs.CloseDialog();
    }

    public void VisitWheel()
    {
        gSimulation.isMenuRedirected = false;
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        cUI.sender = cUI.UI.mainMenu;
        cUI.SetUI(cUI.UI.grandWheel);
        cHudDialogs.CloseDialog();
    }

    public void WatchVideo()
    {
        cFreeShop.ShowVideo(false);
        cHudDialogs.CloseDialog();
    }
}

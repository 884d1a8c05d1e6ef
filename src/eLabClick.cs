/*
 * On click, opens the coin lab unless a power-up is running, in which case it plays a sound and
 * stops. Banner buttons first pass the main menu's tab and focus id to the lab.
 */
using UnityEngine;

public class eLabClick : MonoBehaviour {

	public bool isBanner;
	
	void OnClick()
    {
        if (cHud.isPowerUpActive())
        {
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
	        return;
        }
       if(isBanner)cCoinLab.SetTabToOpen(cMainMenu.tabToOpen, cMainMenu.idToFocus);//pass what tab to open

        cAnalyticsInterface.MenuSelected("Coin Lab");
        cUI.SetUI(cUI.UI.coinLab);
        
    }
}

/*
 * Saturday sale button. Clicking it opens the bumper sale dialog, but while a power-up is active
 * it only plays a sound. On enable, the object hides itself unless the sale conditions below hold.
 */
using System;
using UnityEngine;

public class eBumperSaleOffer : MonoBehaviour {	
	private void OnClick()
	{
	    if(cHud.isPowerUpActive())
	    {
	        cAudio.PlaySound(cAudio.Sound.tutorialProgress);
	        return;
	    }
        cHudDialogs.ShowBumberSaleOfferDialog();
    }

    private void OnEnable()
	{
        UpdateSaleState();
    }
    
    private bool isWeekend
	{
        get
        {
            // Reads local time, and is true only on a Saturday when the weekend-sale setting
            // equals 1.
            return (DateTime.Now.DayOfWeek == DayOfWeek.Saturday &&  cSaleSettings.isWeekendSale == 1);
        }
    }

    public void UpdateSaleState()
    {
	    // Code in this class only deactivates the object and never reactivates it.
	    if((!isWeekend || cEventsManager.IsEventSaleValid()) || cMasterPrefs.Instance.ShouldShowEventRewardBtn)
            gameObject.SetActive(false);
    }
}

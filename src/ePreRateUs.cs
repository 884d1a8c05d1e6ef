/*
 * Buttons of the pre-rate dialog. Yes grants 300 coins, refreshes the coin label and opens the
 * rating dialog. Close marks the review for later, stores the session number, and offers feedback
 * if that reward is unclaimed.
 */
using UnityEngine;

public class ePreRateUs : MonoBehaviour {

	public void YesClicked()
	{
	    cHudDialogs.HidePreRateUsDialog();
	    cData.AddCoins(300);
        
        cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
        cHudDialogs.ShowRateUsDialog();
    }

	public void CloseClicked()
	{
	    cHudDialogs.HidePreRateUsDialog();

	    cMasterPrefs.Instance.SetReviewStatus("later");
	    cMasterPrefs.Instance.RateUsSessionNumber = cMasterPrefs.Instance.SessionNumber;

        if(!cMasterPrefs.Instance.HasClaimedFeedbackReward)
            cHudDialogs.ShowFeedbackDialog();
    }
}

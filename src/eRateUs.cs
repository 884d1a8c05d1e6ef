/*
 * Drives the rate-us dialog. On enable it shows either the claimed marker or the claim-reward
 * marker, then records the reward as claimed. Yes logs analytics, marks the app reviewed and opens
 * the store page for the current platform. No marks it never, and Later marks it later along with
 * the session number.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

public class eRateUs : MonoBehaviour
{
    public GameObject claimedReward;
    public GameObject claimReward;

    private void OnEnable()
	{
        // Both markers are hidden first so that exactly one is active afterwards.
        NGUITools.SetActive(claimedReward, false);
        NGUITools.SetActive(claimReward, false);

        if (cMasterPrefs.Instance.HasClaimedRateUsReward)
        {
            NGUITools.SetActive(claimedReward, true);
        }
        else
        {
            NGUITools.SetActive(claimReward, true);
        }
        // This is set on every enable, so only the first showing displays the claim marker and
        // later showings display the claimed one.
        cMasterPrefs.Instance.HasClaimedRateUsReward = true;
    }

    [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
    public void YesClicked()
	{
		cAnalyticsInterface.RateUs("YES");
	    cAnalyticsInterface.AppRated();
        cMasterPrefs.Instance.SetReviewStatus("reviewed");
        cHudDialogs.HideRateUsDialog();

		// WindowsUniversal and any unlisted platform leave this empty before OpenURL.
		string url = string.Empty;
		
		if( gSimulation.platform == gSimulation.Platform.Amazon )
			url = gSimulation.amazonURL;
		else if( gSimulation.platform == gSimulation.Platform.Google )
			url = gSimulation.googleStoreURL;
		else if( gSimulation.platform == gSimulation.Platform.IOS )
			url = gSimulation.appStoreURL;
		else if( gSimulation.platform == gSimulation.Platform.WP8 )
			url = gSimulation.Wp8StoreURL;
		else if( gSimulation.platform == gSimulation.Platform.WindowsUniversal )
		{
		}

	    Application.OpenURL( url );
		cLeaderboards.ValidateRateUsAchievement();
    }

	public void NoClicked()
	{
		cAnalyticsInterface.RateUs("NO");
	    cAnalyticsInterface.AppNotRated();
        cMasterPrefs.Instance.SetReviewStatus("never");
        cHudDialogs.HideRateUsDialog();
    }

	public void LaterClicked()
	{
	    cAnalyticsInterface.RateUs("LATER");
        cMasterPrefs.Instance.SetReviewStatus("later");
        cMasterPrefs.Instance.RateUsSessionNumber = cMasterPrefs.Instance.SessionNumber;
        cHudDialogs.HideRateUsDialog();
    }
}

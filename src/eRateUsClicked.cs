/*
 * Standalone rate button: records a yes answer and reviewed status, opens the store page for the
 * platform, and validates the rate-us achievement.
 */
using UnityEngine;

public class eRateUsClicked : MonoBehaviour
{
    private void OnClick()
    {
        cAnalyticsInterface.RateUs("YES");
        cMasterPrefs.Instance.SetReviewStatus("reviewed");

        string url = string.Empty;

        // These are separate ifs, but the platform matches at most one, so one URL is chosen.
        // WindowsUniversal leaves it empty.
        if( gSimulation.platform == gSimulation.Platform.Amazon )
            url = gSimulation.amazonURL;

        if (gSimulation.platform == gSimulation.Platform.Google)
            url = gSimulation.googleStoreURL;

        if (gSimulation.platform == gSimulation.Platform.IOS)
            url = gSimulation.appStoreURL;

        if( gSimulation.platform == gSimulation.Platform.WP8 )
            url = gSimulation.Wp8StoreURL;

        if (gSimulation.platform == gSimulation.Platform.WindowsUniversal)
        {
        }

        Application.OpenURL(url);

        cLeaderboards.ValidateRateUsAchievement();
    }
}

/*
 * Decides whether to show the rate-us prompt from saved level, session count and review status in
 * cMasterPrefs. CheckStatus requires either the level or the session threshold and skips players
 * who reviewed or declined. For "later" it also waits five sessions after RateUsSessionNumber.
 * ShowRateUs then waits three seconds before asking cHud to show the prompt.
 */
using UnityEngine;
using System.Collections;

public class cRateUs : Singleton<cRateUs>
{
    public const string AppReviewd = "reviewed";
    public const string NeverReview = "never";
    public const string ReviewLater = "later";
    private const int NextRateUsSessionGap = 5;
    private const int SessionNoForRateUs = 5; // Session number from which it will start showing
    public int levelForRateUs = 10;

    public void CheckStatus()
    {
        if (cMasterPrefs.Instance.Level >= levelForRateUs || cMasterPrefs.Instance.SessionNumber >= SessionNoForRateUs)
        {
            if (!cMasterPrefs.Instance.AppReviewed.Equals(AppReviewd) && !cMasterPrefs.Instance.AppReviewed.Equals(NeverReview))
            {
                if (cMasterPrefs.Instance.AppReviewed.Equals(ReviewLater) )
                {
                    
                    // For example, if the prompt was postponed at session 7, it shows again from
                    // session 12 onward.
                    if(cMasterPrefs.Instance.RateUsSessionNumber + NextRateUsSessionGap <= cMasterPrefs.Instance.SessionNumber)
                    {
                        StartCoroutine(ShowRateUs());
                    }
                     

                }
                else
                {
                    // Any other status, including one never set, shows the prompt right away.
                    StartCoroutine(ShowRateUs());
                }
            }

        }
    }

    IEnumerator ShowRateUs()
    {
        yield return new WaitForSeconds(3.0f);
        cHud.StartShowingRateUsFairy();
    }
}

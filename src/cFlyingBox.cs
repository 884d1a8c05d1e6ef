/*
 * Decides what a flying-box tap yields. The very first tap gives coins. After that, about 30% of
 * taps raise a free random reward through OnFlyingBoxRewardReceived, and the rest open an ad
 * confirmation dialog.
 */
using System;
using UnityEngine;

public class cFlyingBox
{
    private float probability;

    /// <summary>
    /// Starting with an empty delegate lets it be invoked with no subscribers without throwing.
    /// </summary>
    public static Action<RewardType> OnFlyingBoxRewardReceived = delegate { };
    private float probabilityFreeReward = 0.3f;
    
    public void CalculateReward()
    {
        if (cMasterPrefs.Instance.IsFairyClickedFirstTime)
        {
            cMasterPrefs.Instance.IsFairyClickedFirstTime = false;
            OnFlyingBoxRewardReceived(RewardType.Coins);
            return;
        }
        
        probability = UnityEngine.Random.Range(0.0f, 1.0f);

        // For example, a roll of 0.25 gives a free reward, and a roll of 0.6 opens the ad dialog.
        if (probability > probabilityFreeReward)
        {
            cHudDialogs.ShowAdsConfirmationDialog();
        }
        else
        {
            GiveFreeReward();
        }
    }

    private void GiveFreeReward()
    {
        // The bands are below 0.4 for coins, 0.4 to 0.8 for gold bars, 0.8 to 0.9 for bucks and
        // 0.9 to 1 for spin tokens. For example, 0.85 gives bucks.
        float rand = UnityEngine.Random.Range(0.0f, 1.0f);
        if (rand > 0 && rand < 0.4f)
        {
            OnFlyingBoxRewardReceived(RewardType.Coins);
        }
        else if (rand > 0.4f && rand < 0.8f)
        {
            OnFlyingBoxRewardReceived(RewardType.GoldBars);
        }
        else if (rand > 0.8f && rand < 0.9f)
        {
            OnFlyingBoxRewardReceived(RewardType.Bucks);
        }
        else if (rand > 0.9f && rand < 1.0f)
        {
            OnFlyingBoxRewardReceived(RewardType.SpinTokens);
        }
    }
}

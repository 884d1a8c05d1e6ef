/*
 * Shows the reward row for one tournament tier, or for the consolation tier, chosen by the
 * tierView field. Each time the object is enabled it first copies that tier's info from the
 * tournament settings singleton and then fills the labels from it. UpdateUI reads tierInfo, so it
 * must run after UpdateTierInfo. Credit adds each reward amount from the same cached tierInfo to
 * the player's balances, so it depends on OnEnable having run at least once.
 */
using UnityEngine;

public class cTierView : MonoBehaviour {
    public enum TierView {
        Tier1,
        Tier2,
        Tier3,
        Consolation
    }
    public TierView tierView;
    public GameObject CoinsGO;
    public GameObject TokensGO;
    public GameObject BucksGO;
    public GameObject PotionsGO;
    public GameObject DiamondsGO;
    public GameObject GoldbarsGO;
    public UILabel tierLimits;
    public UILabel coin_count;
    public UILabel token_count;
    public UILabel bucks_count;
    public UILabel potion_count;
    public UILabel diamond_count;
    public UILabel goldbars_count;
    public UIGrid grid;        

    /// <summary>
    /// Assigned only in UpdateTierInfo, and refreshed on every enable so that changed settings are
    /// picked up.
    /// </summary>
    private mTournamentTierInfo tierInfo;  

    void OnEnable() {
        UpdateTierInfo();
        UpdateUI();
    }

    void UpdateUI() {
        if(tierView == TierView.Consolation) {
            tierLimits.text = "Participation";
        }
        else {
            // Example: startPosition 4 and endPosition 10 show "Rank: 4-10".
            tierLimits.text = "Rank: " + tierInfo.startPosition.ToString() + "-" + tierInfo.endPosition.ToString();
        }

        // Reward types with zero count are hidden, and the grid is repositioned below to close the
        // gaps; the others are shown again, since the settings may change between openings.
        if(tierInfo.coins > 0) {
            CoinsGO.SetActive(true);
            coin_count.text = "X" + tierInfo.coins.ToString();
        }
        else {
            CoinsGO.SetActive(false);
        }

        if(tierInfo.spinTokens > 0) {
            TokensGO.SetActive(true);
            token_count.text = "X" + tierInfo.spinTokens.ToString();
        }
        else {
            TokensGO.SetActive(false);
        }

        if(tierInfo.bucks > 0) {
            BucksGO.SetActive(true);
            bucks_count.text = "X" + tierInfo.bucks.ToString();
        }
        else {
            BucksGO.SetActive(false);
        }

        if(tierInfo.potions > 0) {
            PotionsGO.SetActive(true);
            potion_count.text = "X" + tierInfo.potions.ToString();
        }
        else {
            PotionsGO.SetActive(false);
        }

        if (tierInfo.diamonds > 0) {
            DiamondsGO.SetActive(true);
            diamond_count.text = "X" + tierInfo.diamonds.ToString();
        }
        else {
            DiamondsGO.SetActive(false);
        }

        if(tierInfo.goldBars > 0) {
            GoldbarsGO.SetActive(true);
            goldbars_count.text = "X" + tierInfo.goldBars.ToString();
        }
        else {
            GoldbarsGO.SetActive(false);
        }

        grid.repositionNow = true;
    }

    /// <summary>
    /// Credits the items that this tier shows.
    /// </summary>
    public void Credit() {
        // Amounts of zero are passed on too, and this method keeps no record of having been
        // called, so each call credits the full set again.
        cData.AddCoins(tierInfo.coins);
        cData.AddSpinTokens(tierInfo.spinTokens);
        cData.AddDollars(tierInfo.bucks);
        cData.AddPotions(tierInfo.potions);
        cData.AddDiamond(tierInfo.diamonds);
        cData.AddGoldbars(tierInfo.goldBars);
    }

    void UpdateTierInfo() {
        // Tier1 to Tier3 read tiersInfo entries 0 to 2, so a Tier3 view needs at least three
        // entries in the settings.
        if(tierView == TierView.Tier1) {
            tierInfo = Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[0];
        }
        else if (tierView == TierView.Tier2) {
            tierInfo = Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[1];
        }
        else if (tierView == TierView.Tier3) {
            tierInfo = Singleton<cTournamentSettings>.Instance.Settings.tiersInfo[2];
        }
        else if (tierView == TierView.Consolation) {
            tierInfo = Singleton<cTournamentSettings>.Instance.Settings.consolationTierInfo;
        }
    }
}

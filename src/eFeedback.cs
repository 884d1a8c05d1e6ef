/*
 * Marks the feedback reward as claimed and sends feedback. From the main menu it also grants 100
 * coins, refreshes the coin display and changes the source label it sends.
 */
using UnityEngine;
public class eFeedback : MonoBehaviour
{
    void OnClick()
    {
        string source = "Feedback";
        cMasterPrefs.Instance.HasClaimedFeedbackReward = true;

        if (cUI.activeId == cUI.UI.mainMenu)
        {
            //award coins
            cData.AddCoins(100);
            cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
            source = "App%20Rating%20Review";
        }

        cOptions.SendFeedback(source);
    }
}

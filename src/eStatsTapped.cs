/*
 * Gathers level, coins, XP to next level, regen limit and the online and offline regen rates into
 * one info object, then shows the stats dialog with it.
 */
using UnityEngine;
public class eStatsTapped : MonoBehaviour
{
    void OnClick()
    {
        cOptions.ShowStatsDialog(new mWelcomeBackDialogInfo {
            level = cMasterPrefs.Instance.Level,
            currentCoins = cMasterPrefs.Instance.Coins,
            xpToNextLevel = cData.GetXPToNextLevel(),
            regenLimit = cData.GetRegenMax(),
            playRegenTime = cData.GetOnlineRegenRate(),
            offlineRegenTime = cData.GetOfflineRegenRate() ,
        });
	}
}

/*
 * Applies an instant karma power chosen by the player to the current table. GetInstantKarma checks
 * in order whether the power is locked, whether a potion or free try is available, and whether the
 * power is already running. Only when all checks pass does it spend a free try or potion, grant
 * max karma, record the type for the table, start some table effects and report to analytics,
 * leaderboards and the rate prompt. The private helpers read unlock state from quest cards and
 * free-try flags from saved prefs, while isPowerUpActive reads live table state.
 */
using System;
using UnityEngine;
using DigitalOpus.MB.Core;

public static class cInstantKarma
{
    /// <summary>
    /// Only logs the attempt and opens the dialog; the power is applied later through
    /// GetInstantKarma.
    /// </summary>
    public static void ShowInstantKarmaDialog(){
        cAnalyticsInterface.PlayAreaKarmaTry();
        cHudDialogs.ShowInstantKarmaDialog();
    }

    /// <summary>
    /// Example: an unlocked power with InstantKarmaCount 2 that is not running passes every check,
    /// drops the count to 1 and starts the effect; a running power still increments
    /// InstantKarmaUsedCount but spends nothing.
    /// </summary>
    public static void GetInstantKarma(int karmaType)
    {
        // Locked:
        if(!isPowerUnlocked(karmaType) && !CanTryFree(karmaType)){
            // Shown only when the power is locked and has no free try. Types outside the four
            // quest-gated ones never reach this, because isPowerUnlocked returns true for them.
            cHudDialogs.ShowKarmaPowerLockedDialog();

            return;
        }

        //Check we have a potion
        if (cMasterPrefs.Instance.InstantKarmaCount > 0 || (cMasterPrefs.Instance.InstantKarmaFreeTries > 0 && !isPowerUnlocked(karmaType)))
        {
            
            //Analytics track using potion
            cMasterPrefs.Instance.InstantKarmaUsedCount++;

            // Every type except these two turns pigmes off before its effect; Pigmy Ambush and Gum
            // Ball keep them.
            if(karmaType != cKarmas.InstantKarmaBallPigme && karmaType != cKarmas.InstantKarmaGumBall){
                // Deactivate pigmes; from this moment on, game will ignore number of pigmes given by bgs.
                cTable.DeactivePigme();
            }
            
            //Check if we're buying the karma for the first time, or if the juice is already active
            if (!isPowerUpActive(karmaType))
            {
                //Remove One potion
                if(cMasterPrefs.Instance.InstantKarmaFreeTries > 0 && !isPowerUnlocked(karmaType))
                {
                 // A free try is used only while the power is still locked. Once it is unlocked, a
                 // potion is spent even if free tries remain.
                 cMasterPrefs.Instance.InstantKarmaFreeTries -= 1;
                }
                 else
                {
                     cMasterPrefs.Instance.InstantKarmaCount -= 1;
                }

                cHudDialogs.CloseInstantKarmaDialog();
                
                //Reset the karma bonus for the UI
                cHud.ResetKarma();
                
                //Give Profile Karma
                cData.AddKarma(gEconomy.generalSettings.maxKarma);
                
                //CURRENT KARMA TYPE
                cTableCurrentKarmas.SetKarmaTypeForCurrentTable(karmaType);
                
                //Update UI
                cHud.UpdateKarmaFill(true);
                cHud.OnOpen();
                
                //Track to analytics
                String KarmaTrackStr = "Coin Cannon";
                // The label is built from the type read back from the table rather than from
                // karmaType. "Coin Cannon" is the fallback for any type not listed.
                int CurKarma = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
                if (CurKarma == cKarmas.InstantKarmaShield)
                    KarmaTrackStr = "Coin Shield";
                else if (CurKarma == cKarmas.InstantKarmaMegaDozer)
                    KarmaTrackStr = "Mega Doze";
                else if (CurKarma == cKarmas.InstantKarmaPangaQuake)
                    KarmaTrackStr = "Coin Quake";
                else if (CurKarma == cKarmas.InstantKarmaTornado)
                    KarmaTrackStr = "Tornado";
                else if (CurKarma == cKarmas.InstantKarmaBallPigme)
                {
                    KarmaTrackStr = "Pigmy Ambush";
                    // Only five types start their table effect in this method; the other listed
                    // types only set the analytics label here.
                    cTable.DoPigme();
                }
                else if (CurKarma == cKarmas.InstantKarmaCandyWalls)
                {
                    KarmaTrackStr = "Jungle Fence";
                    cTable.DoFence();
                }
                else if (CurKarma == cKarmas.InstantKarmaMegaDozerMonkey)
                {
                    KarmaTrackStr = "Monkey Mega Dozer";
                    cTable.ActivateAngryMonkeyMegaDozer();
                } else if (CurKarma == cKarmas.InstantKarmaEgyptMonkeyDrum) {
                    KarmaTrackStr = "Monkey Drum";
                    cTable.DoCoinQuakeEgypt();
                }
                else if (CurKarma == cKarmas.InstantKarmaCocaCola)
                {
                    KarmaTrackStr = "Spirit Call";
                    cTable.DoSpirt();
                }

                //reset the Limiter so we don't get stuck worrying about charge time
                cHud.ResetKarma();
                // Receives the label chosen above.
                cAnalyticsInterface.PlayAreaKarmaSelected(KarmaTrackStr);

                cLeaderboards.ValidateInstantKarmaAchievement();

                Singleton<cRateUs>.Instance.CheckStatus();

            }
            else
            {
                //NOTE: Should not arrive here.
            }
        }
        else
        {
            // Reached when no potion is held and no free try applies, including an unlocked power
            // that still has free tries left.
            cHudDialogs.showNeedPotionDialog();
        }
    }

    /// <summary>
    /// Returns true while the per-type free-try flag for a quest-gated power is still false. Any
    /// other type returns false, which does not block it because isPowerUnlocked treats it as
    /// unlocked.
    /// </summary>
    static private bool CanTryFree(int KarmaType)
    {
        if (KarmaType == cKarmas.InstantKarmaBallPigme)
            return !cMasterPrefs.Instance.InstantKarmaFreeTryGumBall;
        if (KarmaType == cKarmas.InstantKarmaCandyWalls)
            return !cMasterPrefs.Instance.InstantKarmaFreeTryCandyWalls;
        if (KarmaType == cKarmas.InstantKarmaMegaDozerMonkey)
            return !cMasterPrefs.Instance.InstantKarmaFreeTryMegaDozer;
        if (KarmaType == cKarmas.InstantKarmaCocaCola)
            return !cMasterPrefs.Instance.InstantKarmaFreeTryCocaWind;
        return false;
    }
    
    /// <summary>
    /// Egypt Monkey Drum is always unlocked. The four quest-gated types unlock once their quest
    /// card is revealed, and any other type counts as unlocked.
    /// </summary>
    static private bool isPowerUnlocked(int KarmaType) {
        if(KarmaType == cKarmas.InstantKarmaEgyptMonkeyDrum) return true;

        if (KarmaType == cKarmas.InstantKarmaBallPigme)
            return cQuestData.IsQuestCardRevealed(cQuestData.gumBallUnlockQuestCard);
        if (KarmaType == cKarmas.InstantKarmaMegaDozerMonkey)
            return cQuestData.IsQuestCardRevealed(cQuestData.megaDozerMonkeyUnlockQuestCard);
        if (KarmaType == cKarmas.InstantKarmaCandyWalls)
            return cQuestData.IsQuestCardRevealed(cQuestData.candyWallsUnlockQuestCard);
        if (KarmaType == cKarmas.InstantKarmaCocaCola)
            return cQuestData.IsQuestCardRevealed(cQuestData.cocaCocaUnlockQuestCard);
        return true;
    }
    /// <summary>
    /// Public, so it can be called from outside this class. Quake and Monkey Drum also count as
    /// active while umbrella time remains above zero, and Candy Walls counts an open portal. Monkey
    /// Mega Dozer also counts the jungle fence once its quest card is revealed. An unrecognised
    /// type returns false, so GetInstantKarma would go on to apply it.
    /// </summary>
    public static bool isPowerUpActive(int KarmaType)
    {
        if (KarmaType == cKarmas.InstantKarmaShield)
            return cTable.isShieldActive();
        if (KarmaType == cKarmas.InstantKarmaMegaDozer)
            return cTable.isMegaDozerActive();
        if (KarmaType == cKarmas.InstantKarmaTornado)
            return cTable.isTornadoActive();
        if (KarmaType == cKarmas.InstantKarmaCannon)
            return cTable.isCannonActive();
        if (KarmaType == cKarmas.InstantKarmaPangaQuake)
            return (cTable.isQuakeOn() || PigmeUmbrella.umbrellaRemaining > 0f);
        if (KarmaType == cKarmas.InstantKarmaBallPigme)
            return (cTable.isPigmyAmbushActive());
        if (KarmaType == cKarmas.InstantKarmaCandyWalls)
            return (cTable.isJungleFenceActive() || cTable.isPortalActive());
        if (KarmaType == cKarmas.InstantKarmaMegaDozerMonkey) {
            if (cQuestData.IsQuestCardRevealed(cQuestData.monkeyMachineActiveByMonkeyMegadozerQuestCard)) {
                return cTable.isMonkeyMegaDozerActive() || cTable.isJungleFenceActive() ;
            } else {
                return cTable.isMonkeyMegaDozerActive();
            }
           
        }
        if (KarmaType == cKarmas.InstantKarmaEgyptMonkeyDrum)
            return (cTable.isCoinQuakeEgyptOn() || PigmeUmbrella.umbrellaRemaining > 0f);
        if (KarmaType == cKarmas.InstantKarmaCocaCola)
            return cTable.isSpiritCallActive();
        return false;
    }
}

/*
 * Fires the table's current karma power on click and reports it. If cInstantKarma says the power
 * is not already running, the matching table effect starts and the karma fill is bucketed for
 * analytics. Then the HUD karma is reset, the tutorial step is marked done, and the invite and
 * rate prompts are checked. The static isPowerUpActive answers the running question for five power
 * types from cTable's state.
 */
using System;
using UnityEngine;

public class eKarmaClicked : MonoBehaviour {
    void OnClick() 
	{
		// An unmatched karma type still logs with an empty name.
		String sAnalyticKarma = string.Empty;
		int currKarma = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
		// If the power is already running, the click does nothing.
		if (!cInstantKarma.isPowerUpActive(currKarma))
		{
			// These are separate ifs, not else-ifs; each one starts its effect when currKarma
			// equals its constant.
			if(currKarma == cKarmas.InstantKarmaCannon){ //Cannon
				sAnalyticKarma = "CoinCannon";
				cTableCannon.Launch();
			}

			if(currKarma == cKarmas.InstantKarmaShield){ //Shield
				sAnalyticKarma = "CoinShield";
				cTableShields.LaunchShields();
			}

			if(currKarma == cKarmas.InstantKarmaMegaDozer){ //Dozer
				sAnalyticKarma = "MegaDozer";
				cTable.DoMegaDozer();
			}

			if(currKarma == cKarmas.InstantKarmaPangaQuake){ //Quake
				sAnalyticKarma = "CoinQuake";
				cTable.DoCoinQuake();
			}
			
			if(currKarma == cKarmas.InstantKarmaTornado){ //Tornado
				sAnalyticKarma = "Tornado";
				cTable.DoTornado();
			}

			if(currKarma == cKarmas.InstantKarmaBallPigme){ //Pigme Umberella
				sAnalyticKarma = "PigmyAmbush";
				cTable.DoPigme();
			}
			
			if(currKarma == cKarmas.InstantKarmaCandyWalls){ //Jungle Fence
				sAnalyticKarma = "JungleFence";
				cTable.DoFence();
			}

			if(currKarma == cKarmas.InstantKarmaMegaDozerMonkey){ //Angry Monkey Mega Dozer
				sAnalyticKarma = "MonkeyMegaDozer";
				cTable.ActivateAngryMonkeyMegaDozer();
			}

			if(currKarma == cKarmas.InstantKarmaEgyptMonkeyDrum){ //Angry Monkey Drum
				sAnalyticKarma = "MonkeyDrum";
				cTable.DoCoinQuakeEgypt();
			}

			if(currKarma == cKarmas.InstantKarmaCocaCola){ //Spirit Call
				sAnalyticKarma = "SpiritCall";
				cTable.DoSpirt();
			}


			// The fill is read before cHud.ResetKarma runs.
			float karmaCurrentValue = cTableCurrentKarmas.GetKarmaFillForCurrentTable();

            // Max is checked first: with maxKarma 100 and midKarma 50, a fill of 60 logs Karma Mid
            // and a fill of 100 logs Karma Max.
            if (karmaCurrentValue >=  gEconomy.generalSettings.maxKarma)
            {
                cAnalyticsInterface.PlayAreaPU(sAnalyticKarma, "Karma Max");
            }
            else if (karmaCurrentValue >= gEconomy.generalSettings.midKarma)
            {
                cAnalyticsInterface.PlayAreaPU(sAnalyticKarma, "Karma Mid");
            }
            else
            {
                cAnalyticsInterface.PlayAreaPU(sAnalyticKarma, "Karma Min");
            }
			
			cHud.ResetKarma();
			

            cTutorialData.MarkKarmaUseStepCompleted();

            cAnalyticsInterface.KarmaUsed(currKarma);

		    Singleton<cFBInviteFriends>.Instance.WaitAndShowInviteDlg();
           
             cHud.DisableTapHere();
             Singleton<cRateUs>.Instance.CheckStatus();
        }
    }

    /// <summary>
    /// Returns true only for a shield, mega dozer, tornado, cannon or quake type whose cTable
    /// effect is running; any other type returns false.
    /// </summary>
    public static bool isPowerUpActive(int KarmaType)
    {
	    if(KarmaType == cKarmas.InstantKarmaShield)
		    if(cTable.isShieldActive()) return true;
	    if(KarmaType == cKarmas.InstantKarmaMegaDozer) 
	    if(cTable.isMegaDozerActive()) return true;
	    if(KarmaType == cKarmas.InstantKarmaTornado)
	    if(cTable.isTornadoActive()) return true;
	    if(KarmaType == cKarmas.InstantKarmaCannon)
	    if(cTable.isCannonActive()) return true;
	    if (KarmaType == cKarmas.InstantKarmaPangaQuake)
	    if(cTable.isQuakeOn()) return true;

	    return false;
    }
}

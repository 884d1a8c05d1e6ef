using System;
using UnityEngine;

public class eKarmaClicked : MonoBehaviour {
    /// <summary>
    /// Fires the power-up for the current table's karma type, logs it by fill level, resets karma
    /// and runs the follow-ups.
    /// </summary>
    void OnClick() 
	{
		// An unmatched karma type still logs with an empty name.
		String sAnalyticKarma = string.Empty;
		int currKarma = cTableCurrentKarmas.GetKarmaTypeForCurrentTable();
		// Does nothing while the same power-up is still running.
		if (!cInstantKarma.isPowerUpActive(currKarma))
		{
			if(currKarma == 4){ //Cannon
				sAnalyticKarma = "CoinCannon";
				cTableCannon.Launch();
			}

			if(currKarma == 1){ //Shield
				sAnalyticKarma = "CoinShield";
				cTableShields.LaunchShields();
			}

			if(currKarma == 3){ //Dozer
				sAnalyticKarma = "MegaDozer";
				cTable.DoMegaDozer();
			}

			if(currKarma == 2){ //Quake
				sAnalyticKarma = "CoinQuake";
				cTable.DoCoinQuake();
			}
			
			if(currKarma == 5){ //Tornado
				sAnalyticKarma = "Tornado";
				cTable.DoTornado();
			}

			if(currKarma == 7){ //Pigme Umberella
				sAnalyticKarma = "PigmyAmbush";
				cTable.DoPigme();
			}
			
			if(currKarma == 9){ //Jungle Fence
				sAnalyticKarma = "JungleFence";
				cTable.DoFence();
			}

			if(currKarma == 8){ //Angry Monkey Mega Dozer
				sAnalyticKarma = "MonkeyMegaDozer";
				cTable.ActivateAngryMonkeyMegaDozer();
			}

			if(currKarma == 6){ //Angry Monkey Drum
				sAnalyticKarma = "MonkeyDrum";
				cTable.DoCoinQuakeEgypt();
			}

			if(currKarma == 10){ //Spirit Call
				sAnalyticKarma = "SpiritCall";
				cTable.DoSpirt();
			}


			// The fill is read before ResetKarma, so the log shows the level at the moment of use.
			float karmaCurrentValue = cTableCurrentKarmas.GetKarmaFillForCurrentTable();

            // Checked from the top down: at or above max is Max, at or above mid is Mid, otherwise
            // Min.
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
			
			// Karma resets only after the power-up has launched and been logged.
			cHud.ResetKarma();
			

            // Completes the tutorial step for using karma.
            cTutorialData.MarkKarmaUseStepCompleted();

            cAnalyticsInterface.KarmaUsed(currKarma);

		    Singleton<cFBInviteFriends>.Instance.WaitAndShowInviteDlg();
           
             cHud.DisableTapHere();
             Singleton<cRateUs>.Instance.CheckStatus();
        }
    }

    /// <summary>
    /// Only types 1 to 5 are checked; any other type counts as inactive, so a repeat tap fires it
    /// again.
    /// </summary>
    public static bool isPowerUpActive(int KarmaType)
    {
	    if(KarmaType ==1)
		    if(cTable.isShieldActive()) return true;
	    if(KarmaType ==3) 
	    if(cTable.isMegaDozerActive()) return true;
	    if(KarmaType ==5)
	    if(cTable.isTornadoActive()) return true;
	    if(KarmaType ==4)
	    if(cTable.isCannonActive()) return true;
	    if (KarmaType == 2)
	    if(cTable.isQuakeOn()) return true;

	    return false;
    }
}

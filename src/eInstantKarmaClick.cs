/*
 * On click, uses the chosen instant karma power. Only if that consumed a potion or free try does
 * it set the matching free-try flag, log the use and queue the invite dialog.
 */
using UnityEngine;

public class eInstantKarmaClick : MonoBehaviour 
{
    public int karmaType = 0;
    
	void OnClick() 
    { gSimulation.isMenuRedirected = false;
        // Sum taken before the call: with 2 potions and 1 free try it is 3, and if GetInstantKarma
        // spends one the new sum of 2 lets the code go on.
        int supply = cMasterPrefs.Instance.InstantKarmaCount + cMasterPrefs.Instance.InstantKarmaFreeTries;
        cInstantKarma.GetInstantKarma(karmaType);
        // A refused power (locked, no potion, already running) uses up nothing and is not logged.
        if (cMasterPrefs.Instance.InstantKarmaCount + cMasterPrefs.Instance.InstantKarmaFreeTries == supply) return;
        // Only the four types below have a free-try flag; any other type goes straight to
        // analytics.
        if(karmaType == cKarmas.InstantKarmaGumBall)//7 gumball
        {
            cMasterPrefs.Instance.InstantKarmaFreeTryGumBall = true;
        }
        if (karmaType == cKarmas.InstantKarmaCandyWalls)//9candy
        {
            cMasterPrefs.Instance.InstantKarmaFreeTryCandyWalls = true;
        }
        if (karmaType == cKarmas.InstantKarmaMegaDozerMonkey)//8Mega
        {
            cMasterPrefs.Instance.InstantKarmaFreeTryMegaDozer = true;
        }
        if (karmaType == cKarmas.InstantKarmaCocaCola)//10 coca wind
        {
            cMasterPrefs.Instance.InstantKarmaFreeTryCocaWind = true;
        }

        cAnalyticsInterface.PowerUpUsed(karmaType);

        Singleton<cFBInviteFriends>.Instance.WaitAndShowInviteDlg(); 
    }

   
}

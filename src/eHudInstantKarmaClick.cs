/*
 * On click, plays the open sound, shows the instant karma dialog and logs a UI-open event carrying
 * InstantKarmaCount as a string.
 */
using UnityEngine;
using System.Collections.Generic;

public class eHudInstantKarmaClick : MonoBehaviour 
{

    void OnClick()
    {
       cAudio.PlaySound(cAudio.Sound.InstantKarmaOpen);                      
        cInstantKarma.ShowInstantKarmaDialog();
       var eventParams = new Dictionary<string, object>();
       eventParams.Add("Karma_Count", cMasterPrefs.Instance.InstantKarmaCount.ToString());
       cAnalyticsInterface.UIOpen("Power Up UI Open", eventParams);
    }
}

/*
 * Tapping the fairy opens the pre-rate dialog, hides the fairy, sets the flying box invisible time
 * to 300, removes its iTween after one second and plays the reward sound.
 */
using UnityEngine;

public class eRateUsFairyClicked  : MonoBehaviour {

	private void OnClick()
	{
	    cHudDialogs.ShowPreRateUsDialog();
        cHud.HideRateUsFairy();
        cHud.flyingBoxInvisibleTime = 300.0f;

        Destroy(gameObject.GetComponent<iTween>(), 1.0f);
        cAudio.StopSound();
        cAudio.PlaySound(cAudio.Sound.fairyReward);
    }
}

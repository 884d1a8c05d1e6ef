/*
 * On click, opens the menu dialog unless a power-up is running; while the pigmy umbrella is
 * active, its spinning sound object is switched off first.
 */
using UnityEngine;

public class eMenuClick : MonoBehaviour
{
    void OnClick() 
    {
        if (cHud.isPowerUpActive())
        {
            cAudio.PlaySound(cAudio.Sound.tutorialProgress);
            return;
            }
		if(PigmeUmbrella.isActivated ){
			NGUITools.SetActive(GameObject.Find ("AudioReferences").GetComponent<pAudioReferences>().PigmySpinningSound.gameObject,false);
		}
        cMainMenu.ShowMenuDialog();
	  
    }
}

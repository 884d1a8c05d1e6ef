/*
 * On click, clears the dialog-busy flag, turns the pigmy spinning sound back on if the umbrella is
 * active and sound effects are on, then closes the menu dialog.
 */
using UnityEngine;

public class eMenuCloseClick : MonoBehaviour
{
    public GameObject dialogGrpoup;
    private TweenScale tweenComp;
	
    void OnClick()
    {
        cHudDialogs.dialogBusy = false;
		if(PigmeUmbrella.isActivated && cMasterPrefs.Instance.AfxSoundOn){
			NGUITools.SetActive(GameObject.Find ("AudioReferences").GetComponent<pAudioReferences>().PigmySpinningSound.gameObject,true);
		}

		Close();
    }

    void Close()
    {
        cMainMenu.CloseMenuDialog();
    }

   
}

using System.Security.Policy;
using UnityEngine;

public class eInstandKarmaCloseClick : MonoBehaviour
{
    public GameObject dialogGrpoup;
	private TweenScale tweenComp;
    
	void OnClick()
    {
	    // The dialog shrinks to zero height over 0.2 s.
	    tweenComp = dialogGrpoup.GetComponent<TweenScale>();
	    tweenComp.from = Vector3.one;
		tweenComp.to = new Vector3(1,0,1);
		tweenComp.eventReceiver = this.gameObject;
		tweenComp.duration = 0.2f;
		tweenComp.Reset ();
		tweenComp.Play (true);

		cAudio.PlaySound (cAudio.Sound.InstantKarmaClose);
        // Close is called right away as well, so the dialog may close before the shrink plays and
        // Close can run twice.
        tweenComp.callWhenFinished = "Close"; 
		Close();
    }

    void Close()
    {
		// Reverses the tween settings so the next opening grows back from zero height.
		tweenComp.to = Vector3.one;
		tweenComp.from = new Vector3(1,0,1);
		tweenComp.eventReceiver = null;
        cHudDialogs.CloseInstantKarmaDialog();
    }
    
}

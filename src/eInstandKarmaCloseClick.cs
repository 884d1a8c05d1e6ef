/*
 * Closes the instant karma dialog with an animation. OnClick shrinks the dialog group's height to
 * zero over 0.2 s, and the tween calls Close on this object when it finishes. Close swaps from and
 * to back so the next forward play grows the group, clears the receiver and closes the dialog.
 */
using System.Security.Policy;
using UnityEngine;

public class eInstandKarmaCloseClick : MonoBehaviour
{
    public GameObject dialogGrpoup;
	private TweenScale tweenComp;
    
	void OnClick()
    {
	    tweenComp = dialogGrpoup.GetComponent<TweenScale>();
	    tweenComp.from = Vector3.one;
		tweenComp.to = new Vector3(1,0,1);
		tweenComp.eventReceiver = this.gameObject;
		tweenComp.duration = 0.2f;
		tweenComp.Reset ();
		tweenComp.Play (true);

		cAudio.PlaySound (cAudio.Sound.InstantKarmaClose);
        // The dialog closes once the shrink has played.
        tweenComp.callWhenFinished = "Close"; 
    }

    void Close()
    {
		tweenComp.to = Vector3.one;
		tweenComp.from = new Vector3(1,0,1);
		tweenComp.eventReceiver = null;
        cHudDialogs.CloseInstantKarmaDialog();
    }
    
}

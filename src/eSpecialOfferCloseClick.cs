/*
 * Closes the special offer by shrinking the dialog group's height to zero over 0.2 seconds. The
 * tween then calls Close on this object, which hides the dialog.
 */
using UnityEngine;
public class eSpecialOfferCloseClick : MonoBehaviour
{
    public GameObject dialogGrpoup;

    TweenScale tweenComp;

    void OnClick()
    {
        // The button is disabled while the tween runs, so repeat clicks cannot restart it; Close
        // turns it back on.
        GetComponent<Collider>().enabled = false;

        tweenComp = dialogGrpoup.GetComponent<TweenScale>();
        tweenComp.from = Vector3.one;
        tweenComp.to = new Vector3(1f, 0f, 1f);
        tweenComp.eventReceiver = gameObject;        
        tweenComp.callWhenFinished = "Close";
        tweenComp.duration = 0.2f;
        tweenComp.Reset();
        tweenComp.Play(true);

        cAudio.PlaySound (cAudio.Sound.InstantKarmaClose); //special offer close
    }

    void Close()
    {
        GetComponent<Collider>().enabled = true;

        // Swaps from and to so the shared tween is left set to open the dialog again, and drops
        // the callback target.
        tweenComp.to = Vector3.one;
        tweenComp.from = new Vector3(1f, 0f, 1f);
        tweenComp.eventReceiver = null;

        cHudDialogs.HideSpecialOfferDialog ();
    }
}

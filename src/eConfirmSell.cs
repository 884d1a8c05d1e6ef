/*
 * Sells the selected prize, then plays a floating tween and closes the dialog only after that
 * tween ends, not at the click.
 */
using UnityEngine;

public class eConfirmSell : MonoBehaviour {

    public GameObject floating;

    void OnClick()
    {
        cPrizeCabinet.SellSelectedPrize();
        Animate();          
    }

    public void Animate()
    {
        floating.SetActive(true);
        floating.GetComponent<TweenPosition>().eventReceiver = this.gameObject;
        floating.GetComponent<TweenPosition>().callWhenFinished = "AnimationFinished";
        // Reset rewinds the tween so each sale plays it from the start.
        floating.GetComponent<TweenPosition>().Reset();
        floating.GetComponent<TweenPosition>().Play(true);
    }

    public void AnimationFinished()
    {
        floating.SetActive(false);
        cPrizeCabinet.HideDialog();
    }

}

/*
 * Plays one blink. StartAlpha fades from 0 to 1 and names ReverseAlpha as the finish callback.
 * ReverseAlpha fades back to 0 and clears the callback, so the cycle stops. Both methods fetch the
 * TweenAlpha lazily.
 */
using UnityEngine;

public class eKarmaBlink : MonoBehaviour 
{
    TweenAlpha tween = null;
    
    public void StartAlpha()
    {

        if (this.tween == null)
        {
            this.tween = this.GetComponent<TweenAlpha>();
        }

        this.tween.from = 0.0f;
        this.tween.to = 1.0f;
        this.tween.callWhenFinished = "ReverseAlpha";
        this.tween.Reset();
        this.tween.Play(true);
    }

    public void ReverseAlpha()
    {
        if (this.tween == null)
        {
            this.tween = this.GetComponent<TweenAlpha>();
        }
        this.tween.from = 1.0f;
        this.tween.to = 0.0f;       
        this.tween.callWhenFinished = "";
        this.tween.Reset();
        this.tween.Play(true);
    }
}

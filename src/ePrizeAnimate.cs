/*
 * Spins the object about y at speed degrees per second, and can tween it upward from its rest
 * height. AnimatePrizeBar runs FloatAway, then resets the HUD prize bar half a second later;
 * AnimationFinished returns the object to its rest position.
 */
using System.Collections;
using UnityEngine;

public class ePrizeAnimate : MonoBehaviour
{
    public float speed = 20.0f;

    void Update()
    {
        transform.Rotate (0f, speed * Time.deltaTime, 0f);
    }

    /// <summary>
    /// This must be run as a coroutine with StartCoroutine; calling it directly runs none of its
    /// body.
    /// </summary>
    public IEnumerator AnimatePrizeBar() //reward will be granted while the group hides
    {
        FloatAway ();

        yield return new WaitForSeconds (0.5f);

        cHud.ResetPrizeBar ();
    }

    public void FloatAway ()
    {
        cAudio.PlaySound (cAudio.Sound.prizeBarFull);

        TweenPosition tweenerPos = gameObject.GetComponent<TweenPosition>();
        tweenerPos.from = new Vector3 (0f, -17.76f, 0f);
        tweenerPos.to = new Vector3 (0f, 300f, 0f);

        tweenerPos.Reset();
        tweenerPos.Play(true);
    }

    public void AnimationFinished ()
    {
        gameObject.transform.localPosition = new Vector3 (0f, -17.76f, 0f);
    }
}

/*
 * Flies the rate-us fairy each time it is enabled. It snaps to a fixed start point, then runs
 * seven four-second iTween legs: down, right, left, right, left, right, then up. Each leg is
 * started by name from the previous leg's oncomplete. A leg reached while the object is inactive
 * ends the chain. The HUD fairy tween position is enabled on the first sideways leg and disabled
 * before the climb.
 */
using System.Collections;
using UnityEngine;

public class eRateUsFairyAnimation  : MonoBehaviour {
    private void Start()
	{
	}

    private void OnEnable()
	{
	    // Assigning a Vector2 also sets local z to 0, and ResetPosition reuses this point.
	    transform.localPosition = new Vector2(-300.0f, 510);
        StartCoroutine(AnimateFlyingBox());
    }

    private IEnumerator AnimateFlyingBox()
	{
        iTween.MoveBy(gameObject,
            iTween.Hash("y", -0.4f,
                "time", 4,
                "easetype", "EaseInOutSine",
                "oncomplete", "AnimateRight"));
        yield return null;
    }

    /// <summary>
    /// The oncomplete strings must match these method names exactly, or the chain stops at that
    /// leg.
    /// </summary>
    private void AnimateRight()
	{
        if (!gameObject.activeSelf)
            return;

        cHud.EnableRateUsFairyTweenPosition();

	    iTween.MoveBy(gameObject,
            iTween.Hash("x", 0.4f,
                "time", 4,
                "easetype", "EaseInOutSine",
                "oncomplete", "AnimateLeft"));
    }

    private void AnimateLeft()
	{
        if (!gameObject.activeSelf)
            return;

        iTween.MoveBy(gameObject,
            iTween.Hash("x", -0.55f,
                "time", 4,
                "easetype", "EaseInOutSine",
                "oncomplete", "AnimateRightSecondTime"));
    }

    private void AnimateRightSecondTime()
	{
        if (!gameObject.activeSelf)
            return;

        iTween.MoveBy(gameObject,
            iTween.Hash("x", 0.55f,
                "time", 4,
                "easetype", "EaseInOutSine",
                "oncomplete", "AnimateLeftSecondTime"));
    }

    private void AnimateLeftSecondTime()
	{
        if (!gameObject.activeSelf)
            return;

        iTween.MoveBy(gameObject,
            iTween.Hash("x", -0.6f,
                "time", 4,
                "easetype", "EaseInOutSine",
                "oncomplete", "AnimateRightThirdTime"));
    }

    private void AnimateRightThirdTime()
	{
        if (!gameObject.activeSelf)
            return;

        iTween.MoveBy(gameObject,
            iTween.Hash("x", 0.35f,
                "time", 4,
                "easetype", "EaseInOutSine",
                "oncomplete", "AnimateUp"));
    }
    private void AnimateUp()
	{
	    if (!gameObject.activeSelf)
            return;

        cHud.DisableRateUsFairyTweenPosition();

        iTween.MoveBy(gameObject,
            iTween.Hash("y", 0.5f,
                "time", 4,
                "easetype", "EaseInOutSine",
                "oncomplete", "ResetPosition"));
    }

    /// <summary>
    /// The legs leave a net offset of x +0.15 and y +0.1, so this snap restores the start position.
    /// </summary>
    private void ResetPosition()
	{
        transform.localPosition = new Vector2(-300.0f, 510);
    }
}

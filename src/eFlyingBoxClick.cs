/*
 * Tapping the flying box computes its reward, hides it, sets its invisible time to 300, removes
 * its iTween component after one second and plays the reward sound.
 */
using UnityEngine;

public class eFlyingBoxClick : MonoBehaviour {
    private cFlyingBox _flyingBox;

    private void Awake()
    {
	    _flyingBox = new cFlyingBox();
	}

    private void OnClick()
	{
        _flyingBox.CalculateReward();
        cHud.HideFlyingBox();
        cHud.flyingBoxInvisibleTime = 300.0f;

        Destroy(gameObject.GetComponent<iTween>(), 1.0f);
        cAudio.StopSound();
        cAudio.PlaySound(cAudio.Sound.fairyReward);
    }
}

// Stand-in for NGUI 2.x UITweener: the base of the Tween* components. A tween runs in the frame
// loop over `duration` seconds (after `delay`), forward or back, once, looped or ping-pong, and
// applies its value through OnUpdate. When a Once tween ends it calls onFinished and
// eventReceiver.callWhenFinished, then turns itself off unless a handler restarted it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseInOut, BounceIn }
	public enum Style { Once, Loop, PingPong }

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;

	bool mStarted;
	float mStartTime;
	float mFactor;
	float mDirection = 1f;

	float amountPerDelta
	{
		get { return (duration > 0f ? 1f / duration : 1000f) * mDirection; }
	}

	void Update()
	{
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = Time.time + delay;
		}
		if (Time.time < mStartTime) return;

		mFactor += amountPerDelta * Time.deltaTime;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mDirection = -mDirection;
			}
		}

		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);

			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);

			// A handler may have reset and replayed the tween; only a tween still at its end stops.
			if ((mFactor == 1f && mDirection > 0f) || (mFactor == 0f && mDirection < 0f))
				enabled = false;
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseInOut)
		{
			const float twoPi = Mathf.PI * 2f;
			val = val - Mathf.Sin(val * twoPi) / twoPi;
		}
		else if (method == Method.BounceIn)
		{
			val = 1f - BounceOut(1f - val);
		}
		OnUpdate(val, isFinished);
	}

	// Penner's bounce-out curve: four falling arcs that settle at 1.
	static float BounceOut(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	// Plays forward (true) or back (false) from where the tween stands, and turns it on.
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	// Back to the start of the current direction, with that value applied; the delay counts again.
	public void Reset()
	{
		mStarted = false;
		mFactor = (mDirection < 0f) ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

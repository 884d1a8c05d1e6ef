// Stand-in for NGUI 2.x UIFilledSprite: a sprite shown filled to a fraction (0..1).
using UnityEngine;

public class UIFilledSprite : UISprite
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

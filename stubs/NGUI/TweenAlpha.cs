// Stand-in for NGUI 2.x TweenAlpha: tweens the alpha of the widget on this object (or below it).
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIWidget mWidget;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>();
		if (mWidget != null) mWidget.alpha = Mathf.Lerp(from, to, factor);
	}
}

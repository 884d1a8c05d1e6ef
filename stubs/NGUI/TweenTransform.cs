// Stand-in for NGUI 2.x TweenTransform: tweens position, rotation and scale from the `from`
// transform's to the `to` transform's.
using UnityEngine;

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (from == null || to == null) return;
		transform.position = Vector3.Lerp(from.position, to.position, factor);
		transform.localScale = Vector3.Lerp(from.localScale, to.localScale, factor);
		transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
	}
}

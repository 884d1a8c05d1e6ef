// Stand-in for iTween: MoveBy / MoveTo add an iTween component to the target that moves it over
// "time" seconds in the frame loop with the given ease, then calls "oncomplete" on the target by
// SendMessage and removes itself; with looptype loop it starts over and never completes.
// MoveBy moves by x/y/z along the object's own axes; MoveTo follows "path" (world points).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine }
	public enum LoopType { none, loop }

	Vector3 amount;
	Vector3[] path;
	float time = 1f;
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;
	string onComplete;
	float elapsed;
	float lastEased;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		if (args.Contains("x")) tween.amount.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) tween.amount.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) tween.amount.z = Convert.ToSingle(args["z"]);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		tween.path = (Vector3[])args["path"];
	}

	static iTween Launch(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("easetype"))
		{
			object ease = args["easetype"];
			tween.easeType = ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true);
		}
		if (args.Contains("looptype")) tween.loopType = (LoopType)args["looptype"];
		if (args.Contains("oncomplete")) tween.onComplete = (string)args["oncomplete"];
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(Ease(t));

		if (t < 1f) return;
		if (loopType == LoopType.loop)
		{
			elapsed = 0f;
			lastEased = 0f;
			return;
		}
		if (!string.IsNullOrEmpty(onComplete))
			gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
		Destroy(this);
	}

	float Ease(float t)
	{
		if (easeType == EaseType.easeInOutSine) return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
		return t;
	}

	void Apply(float e)
	{
		if (path == null)
		{
			// Only this frame's share of the move, so other changes to the position are kept.
			transform.position += transform.rotation * (amount * (e - lastEased));
			lastEased = e;
			return;
		}
		transform.position = PointOnPath(e);
	}

	// The point at fraction e of the path's length, the path taken as straight segments.
	Vector3 PointOnPath(float e)
	{
		float total = 0f;
		for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
		float left = e * total;
		for (int i = 1; i < path.Length; i++)
		{
			float seg = Vector3.Distance(path[i - 1], path[i]);
			if (left <= seg && seg > 0f) return Vector3.Lerp(path[i - 1], path[i], left / seg);
			left -= seg;
		}
		return path[path.Length - 1];
	}
}

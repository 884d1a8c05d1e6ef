// Stand-in for NGUI 2.x SpringPosition: eases an object towards `target` each frame, faster with a
// higher strength, and turns itself off when it arrives.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	Vector3 target;
	float strength = 10f;
	public bool worldSpace;
	public bool ignoreTimeScale;

	void Update()
	{
		Vector3 pos = worldSpace ? transform.position : transform.localPosition;
		float step = 1f - Mathf.Exp(-strength * Time.deltaTime);
		pos = pos + (target - pos) * step;
		if ((target - pos).sqrMagnitude < 0.0001f)
		{
			pos = target;
			enabled = false;
		}
		if (worldSpace) transform.position = pos;
		else transform.localPosition = pos;
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}

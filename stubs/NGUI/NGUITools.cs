// Stand-in for NGUI 2.x NGUITools: activation helpers. The engine sends OnEnable / OnDisable
// through the hierarchy when an object's active state changes.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static void SetActiveSelf(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

// Stand-in for NGUI 2.x UIGrid: lays its active children out in one row, 200 apart (NGUI's
// default cells, which nothing here changes: horizontal, 200 by 200, no limit to a line).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float depth = t.localPosition.z;
			t.localPosition = new Vector3(200f * x, 0f, depth);
			x++;
		}
	}
}

using UnityEngine;

/// <summary>
/// Which prize (1 to 10) and colour (0 to 2) a prize object is, and whether the collector has
/// already banked it.
/// </summary>
public class pOriginalPrizeState : MonoBehaviour
{
	public int id;
	public int color;
	public bool ignoreTrigger;
}

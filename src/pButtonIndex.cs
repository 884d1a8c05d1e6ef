using UnityEngine;

/// <summary>
/// Names the coin lab slot that a slot's button belongs to.
/// </summary>
public class pButtonIndex : MonoBehaviour
{
	public int index;
}

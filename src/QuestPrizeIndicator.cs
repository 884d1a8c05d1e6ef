using UnityEngine;

/// <summary>
/// Marker that floats above a prize the current quest card needs; it follows the prize and goes
/// away with it.
/// </summary>
public class QuestPrizeIndicator : MonoBehaviour
{
	// Height of the marker above the prize, in world units.
	const float kHeight = 1.0f;

	Transform target;

	public void Initialize(Transform prize)
	{
		target = prize;
		Follow();
	}

	void Update()
	{
		if (target == null)
		{
			Destroy(gameObject);
			return;
		}
		Follow();
	}

	void Follow()
	{
		transform.position = target.position + Vector3.up * kHeight;
	}
}

using UnityEngine;

/// <summary>
/// Once enabled, lifts a banked prize up off the table and removes it after a few seconds.
/// </summary>
public class PrizeFloatAway : MonoBehaviour
{
	private const float speed = 1.5f;
	private const float lifeTime = 3f;

	private float startTime;

	void OnEnable()
	{
		startTime = Time.time;
	}

	void Update()
	{
		transform.position += Vector3.up * speed * Time.deltaTime;
		if (Time.time - startTime > lifeTime)
		{
			Destroy(gameObject);
		}
	}
}

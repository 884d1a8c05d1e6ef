using UnityEngine;

/// <summary>
/// One strength step of the tornado power-up.
/// </summary>
public struct mTornado
{
	public Vector3 sphereScale;

	public Vector3 pushColliderPosition;

	public Vector3 pushColliderScale;

	public float shereHeight;

	public float duration;

	public float destroytime;

	public float xRange;

	public int spirtCount;
}

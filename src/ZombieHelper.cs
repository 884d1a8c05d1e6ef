using UnityEngine;

/// <summary>
/// Holds the zombie warning and plays the zombies' pass over a crowded table.
/// </summary>
public class ZombieHelper : MonoBehaviour
{
	public GameObject zombieWarning;

	public void Zombify()
	{
		GetComponent<Animation>().Play();
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the zombie warning and plays the zombies' pass over a crowded table, which takes the
/// coins that it is handed off the table.
/// </summary>
public class ZombieHelper : MonoBehaviour
{
	public GameObject zombieWarning;

	public void Zombify(List<GameObject> zombies)
	{
		GetComponent<Animation>().Play();
		foreach (GameObject zombie in zombies)
		{
			Destroy(zombie);
		}
	}
}

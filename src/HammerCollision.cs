/*
 * Spawns a copy of the particals prefab at the position of any collider tagged HammerColliders
 * that enters this trigger.
 */
using UnityEngine;

public class HammerCollision : MonoBehaviour {
	
	public GameObject particals;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "HammerColliders")
		{
			GameObject particle = Instantiate(particals);
			particle.transform.position = other.gameObject.transform.position;
			particle.SetActive(true);
		}
	}
}

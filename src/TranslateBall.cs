/*
 * Shifts the object once, at Start, by a fixed offset in its local space.
 */
using UnityEngine;

public class TranslateBall : MonoBehaviour {

	void Start () {
        this.transform.Translate(new Vector3(-4.123066f, 0.0516f, -2.880919f));
	}
	
	void Update () {
	
	}
}

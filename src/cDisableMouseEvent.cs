/*
 * A MonoBehaviour component whose Awake hook runs with no effect.
 */
using UnityEngine;

public class cDisableMouseEvent : MonoBehaviour {

	void Awake(){

	}
}

/*
 * Declares a component whose Awake does nothing on load.
 */
using UnityEngine;

public class eQuestCardSceneLoad : MonoBehaviour {
	void Awake () {
		
	}
}

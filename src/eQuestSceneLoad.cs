/*
 * Calls cQuest.OnOpen as soon as the quest scene object wakes.
 */
using UnityEngine;

public class eQuestSceneLoad : MonoBehaviour {
	void Awake () {	
		cQuest.OnOpen ();
	}
}

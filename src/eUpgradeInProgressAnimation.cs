/*
 * On Start, caches this object's TweenRotation and plays it forward once, and it is not replayed
 * afterwards.
 */
using UnityEngine;

public class eUpgradeInProgressAnimation : MonoBehaviour {
	
	TweenRotation tween;
	
	// Use this for initialization
	void Start () {
		
		tween = gameObject.GetComponent<TweenRotation>();
		Rotate();
	}
	
	void Rotate(){
		tween.Play(true);
	}
}

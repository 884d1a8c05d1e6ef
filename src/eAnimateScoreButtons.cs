/*
 * Each time this object is enabled, it switches on the TweenPosition component of all three
 * assigned buttons so their position tweens run.
 */
using UnityEngine;

public class eAnimateScoreButtons : MonoBehaviour {
	
	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;

	void OnEnable() {

	   Button1.GetComponent<TweenPosition>().enabled = true;
	   Button2.GetComponent<TweenPosition>().enabled = true;
		 Button3.GetComponent<TweenPosition>().enabled = true;
	}
}

/*
 * While isPlay is set, rotates the object about the back axis by speed per second each physics
 * step. Start turns isPlay on.
 */
using UnityEngine;

public class eRotate : MonoBehaviour {
	
	public float speed;
	
	public bool isPlay;

	void Start () 
	{
		isPlay = true;
	}
	
	void FixedUpdate () {
		
		if(isPlay)
			transform.RotateAround(Vector3.back, speed * Time.deltaTime);
		
		
  
	}
}

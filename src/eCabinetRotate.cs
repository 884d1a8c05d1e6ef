/*
 * On enable, resets the cabinet's local Y rotation to defaultY. After that, every physics step
 * sways it back and forth about its local up axis.
 */
using UnityEngine;

public class eCabinetRotate : MonoBehaviour {
	/// <summary>
	/// Because this starts at 1, the first forward swing covers 1 unit and every later swing covers
	/// 2. The sway therefore stays centred on defaultY: +1, then -1, then +1.
	/// </summary>
	private float amountRotated = 1.0F;
	
	private bool rotateForward = true;
	
	public float defaultY = 180;
	
	void OnEnable(){
		Vector3 tempLocalRotation = transform.localRotation.eulerAngles;
		tempLocalRotation.y = defaultY;
		transform.localRotation = Quaternion.Euler( tempLocalRotation );
	}
	
	void FixedUpdate () {
		
		// At 0.3 per second, each 2-unit swing takes about 6.7 seconds. The limit is checked
		// before adding, so a swing can pass 2 by up to one step.
		float rotateAmount = 0.3f*Time.deltaTime;
		if( rotateForward ){
			if(amountRotated > 2){
				rotateForward = false;
				amountRotated = 0;
			}
		}else{
			rotateAmount = rotateAmount*(-1);
			if(amountRotated < -2){
				rotateForward = true;
				amountRotated = 0;
			}
			
		}	
		amountRotated += rotateAmount;				
		transform.RotateAroundLocal(Vector3.up, rotateAmount);
		
	}
}

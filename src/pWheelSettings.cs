using UnityEngine;

public class pWheelSettings : MonoBehaviour {
	/// <summary>
	/// Speeds are negative so the wheel turns in the negative direction, and the deceleration
	/// values are positive magnitudes that reduce it toward zero.
	/// </summary>
	public float spinMaxSpeed		=  -550;  // maximum speed, in degrees per second
	public float spinDecel			=    90;  // rate of deceleration, in degrees per second per second
	public float spinCoastSpeed 	=   -60;  // minimum speed, in degrees per second
	public float spinCoastDecel		=    14;  // rate of deceleration, in degrees per second per second
	/// <summary>
	/// Each 22 degrees of travel plays one tick, so one full turn at this setting gives about 16
	/// ticks.
	/// </summary>
	public float spinAudioTickDistance	=    22; // Distance degrees traveled between audio ticks
}

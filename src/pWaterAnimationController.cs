/*
 * Restarts four sprite animations at random intervals, each on its own self-rescheduling Invoke
 * loop that first runs one second after Start.
 */
using UnityEngine;

public class pWaterAnimationController : MonoBehaviour 
{
	public UISpriteAnimation[] waterAnimations;
	private float minTime = 1f;
	private float maxTime = 3f;
	// Use this for initialization
	void Start () {
		// Loops are started by method name, so renaming a method stops its loop; waterAnimations
		// needs at least four entries.
		Invoke("playWater_0_Animation",1f);
		Invoke("playWater_1_Animation",1f);
		Invoke("playWater_2_Animation",1f);
		Invoke("playWater_3_Animation",1f);

	}
	
	void playWater_0_Animation()
	{
		// Only a stopped animation is reset, so a playing one is never cut short; the next check
		// comes 1 to 3 seconds later.
		if(!waterAnimations[0].isPlaying)
		{
			waterAnimations[0].Reset();
		}
		float t = Random.Range (minTime, maxTime);
		Invoke("playWater_0_Animation",t);
	}
	
	void playWater_1_Animation()
	{
		if(!waterAnimations[1].isPlaying)
		{
			waterAnimations[1].Reset();
		}
		float t = Random.Range (minTime, maxTime);
		Invoke("playWater_1_Animation",t);
	}
	
	void playWater_2_Animation()
	{
		if(!waterAnimations[2].isPlaying)
		{
			waterAnimations[2].Reset();
		}
		float t = Random.Range (minTime, maxTime);
		Invoke("playWater_2_Animation",t);
	}
	
	void playWater_3_Animation()
	{
		if(!waterAnimations[3].isPlaying)
		{
			waterAnimations[3].Reset();
		}
		float t = Random.Range (minTime, maxTime);
		Invoke("playWater_3_Animation",t);
	}
}

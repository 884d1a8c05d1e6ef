/*
 * Runs an endless timed loop that alternates the door's TweenRotation target between a y of -8 and
 * -15, pausing a random 0.7 to 2 seconds before each step.
 */
using System;
using UnityEngine;
using System.Collections;

public class eAnimateDoor : MonoBehaviour
{
    public bool isDoorShaking = false;
	
    void Start()
    {
        StartCoroutine(ChangeTexture()); 
    }

    IEnumerator ChangeTexture()
    {
        float randomTime = UnityEngine.Random.Range(0.7f, 2.0f);     
        yield return new WaitForSeconds(randomTime);
        if (isDoorShaking)
        {
            this.gameObject.GetComponent<TweenRotation>().to = new Vector3(5f, -8f, 0f);
            isDoorShaking = false;
            // The -8 step waits an extra randomTime plus 5 seconds; with randomTime 1.0 that is 1
            // s, then 6 s, before the loop starts again.
            yield return new WaitForSeconds(randomTime + 5.0f);     
        }
        else
        {
            this.gameObject.GetComponent<TweenRotation>().to = new Vector3(5f, -15f, 0f);
            isDoorShaking = true;
        }
        StartCoroutine(ChangeTexture());             
    }

    
}

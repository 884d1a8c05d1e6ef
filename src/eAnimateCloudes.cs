/*
 * At Start, sets each cloud's TweenPosition to drift horizontally at a random height between 0.12
 * and 0.15, then plays it.
 */
using System;
using UnityEngine;

public class eAnimateCloudes : MonoBehaviour
{
    public GameObject[] cloudes;
    private const float zValue = -0.46f;	
	/// <summary>
	/// Cloud i uses entry i of both arrays, so the first cloud goes from x 0.51 to -0.48 and the
	/// second the other way.
	/// </summary>
	private float[] xFromValues = {0.51f, -0.48f}; 
	private float[] xtoValues = {-0.48f, 0.51f};

	void Start ()
	{
		for (int i = 0; i < cloudes.Length; i++) 
		{
			float yValue = UnityEngine.Random.Range (0.12f, 0.15f);
    
			TweenPosition tweenObj = cloudes [i].GetComponent<TweenPosition> ();
			tweenObj.from = new Vector3 (xFromValues [i], yValue, zValue);
	        tweenObj.to = new Vector3 (xtoValues [i], yValue, zValue);
			tweenObj.duration = UnityEngine.Random.Range(20.0f, 30.0f);
			// Reset comes before Play so the tween starts from the new from value, using the new
			// 20 to 30 second duration.
			tweenObj.Reset ();
			tweenObj.Play (true);
        }         
    }

    void OnAnimationEnd()
    {          
    }
}

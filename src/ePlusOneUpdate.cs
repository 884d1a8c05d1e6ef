/*
 * Moves this object upward from its local origin after FloatUp is called, and stops once it is
 * past a height of 100.
 */
using UnityEngine;
public class ePlusOneUpdate : MonoBehaviour 
{
    private bool floatUp;

    void Start()
    {

    }

    void Update()
    {
        if(floatUp)
        {
            if(gameObject.transform.localPosition.y > 100f) //100f is pure number based on prefab
            {
                floatUp = false;
            }

            // It moves 0.7 per frame, not per second, and the frame that clears the flag still
            // moves. From 0, y passes 100 after 143 steps and settles near 100.8.
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 0.7f, gameObject.transform.localPosition.z);
        }
    }

    public void FloatUp()
    {
        gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        floatUp = true;
    }
}

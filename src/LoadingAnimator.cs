/*
 * Spins the object about its Z axis at 250 degrees per second in the negative direction,
 * independent of frame rate.
 */
using UnityEngine;

public class LoadingAnimator : MonoBehaviour {

    void Update () {
		
        transform.Rotate(0, 0, -250 * Time.deltaTime);
    }
}

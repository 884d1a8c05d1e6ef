/*
 * Destroys its GameObject duration seconds after Start; a zero or negative duration keeps it
 * alive.
 */
using UnityEngine;

public class eDestroyObject : MonoBehaviour
{

    public float duration;
    
	// Use this for initialization
	void Start ()
	{
        if(duration > 0)
        Destroy(gameObject, duration);
    }
	
	
}

/*
 * On Awake it passes its own object to cPrizeCabinet.OnOpen.
 */
using UnityEngine;

public class ePCSceneLoad : MonoBehaviour {
	
    void Awake()
    {
        cPrizeCabinet.OnOpen(this.gameObject);
    }

}

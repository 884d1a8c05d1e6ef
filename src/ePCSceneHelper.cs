/*
 * On Awake it hands its own object to cPrizeCabinet.OnOpen.
 */
using UnityEngine;

public class ePCSceneHelper : MonoBehaviour {
	

    void Awake()
    {
        cPrizeCabinet.OnOpen(this.gameObject);
    }
}

/*
 * On click, toggles the development-build flag and reports it to the HUD. Outside development
 * builds, Start disables the collider, so the toggle cannot be clicked.
 */
using UnityEngine;


public class eVideoAppClick : MonoBehaviour {

	void Start () {
        if(!gSimulation.isDevelopmentBuild)
            gameObject.GetComponent<BoxCollider>().enabled = false;
    }
	
	void OnClick()
	{
	    gSimulation.isDevelopmentBuild = !gSimulation.isDevelopmentBuild;
        cHud.CheckDevelopmentBuild( gSimulation.isDevelopmentBuild );
    }
}

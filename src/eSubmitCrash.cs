/*
 * On click, submits a crash report through cCrashController, passing the URL-encoded string shown.
 */
using UnityEngine;

public class eSubmitCrash : MonoBehaviour {
	
	void OnClick()
	{
    cCrashController.HandleSubmitClick("Error%20Report");
	}
}

/*
 * Passes a click on this object to the crash controller's cancel handler.
 */
using UnityEngine;

public class eCancelCrash : MonoBehaviour {
	
	void OnClick()
	{
    cCrashController.HandleCancelClick();
	}
}

/*
 * Closes the event sale offer dialog when this object is clicked.
 */
using UnityEngine;

public class eEventSaleCloseClicked : MonoBehaviour {

	void OnClick()
	{
		cHudDialogs.HideEventSaleOfferDialog ();
	}
}

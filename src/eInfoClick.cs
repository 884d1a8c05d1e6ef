/*
 * On click, opens the coin lab info dialog for the slot held in sloteId.
 */
using UnityEngine;

public class eInfoClick : MonoBehaviour {

	public int sloteId;
	
	void OnClick()
	{
		cCoinLab.ShowInfoDialog(sloteId);
	}	
}

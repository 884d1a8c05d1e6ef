/*
 * On click, requests a speed-up for the index held in this button's pButtonIndex.
 */
using UnityEngine;

public class eSpeedUpBtnClicked : MonoBehaviour
{
	void OnClick()
	{
		int index = gameObject.GetComponent<pButtonIndex>().index;
		cCoinLab.DoSpeedUpUpgrade( index );
	}
}

/*
 * On click, starts research for the index held in this button's pButtonIndex.
 */
using UnityEngine;

public class eResearchBtnClicked : MonoBehaviour
{
	void OnClick()
	{
		int index = gameObject.GetComponent<pButtonIndex>().index;
		cCoinLab.StartResearch( index );
	}
}

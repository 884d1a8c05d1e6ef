/*
 * Adds amount, 100 by default, to Dollars, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusDollars100 : MonoBehaviour {

	public int amount = 100;

	private void OnClick()
	{
		cMasterPrefs.Instance.Dollars += amount;
		cPlayerEditor.Refresh();
	}

}

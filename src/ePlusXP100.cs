/*
 * Adds increment XP, 100 by default, then refreshes cPlayerEditor.
 */
using UnityEngine;

public class ePlusXP100 : MonoBehaviour {

	public int increment = 100;

	private void OnClick()
	{
        cMasterPrefs.Instance.XP += increment;
		cPlayerEditor.Refresh();
	}

}

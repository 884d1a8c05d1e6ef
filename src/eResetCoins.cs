/*
 * On click, adds coins from the next level's economy entry.
 */
using UnityEngine;

public class eResetCoins : MonoBehaviour {

	void OnClick()
	{
	    // Adds levels[Level + 1].coinRegenLimit, so at Level 3 this reads entry 4.
	    cData.AddCoins( gEconomy.levels[ cMasterPrefs.Instance.Level + 1 ].coinRegenLimit );
	}
}

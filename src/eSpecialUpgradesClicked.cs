/*
 * On click, switches the coin lab to the Special upgrade tab, passing false.
 */
using UnityEngine;

public class eSpecialUpgradesClicked : MonoBehaviour
{
	void OnClick()
	{
		cCoinLab.SetTab( UpgradeType.Special, false );
	}
}

/*
 * On click, switches the coin lab to the Karma upgrade tab, passing false.
 */
using UnityEngine;

public class eKarmaUpgradesClicked : MonoBehaviour
{
	void OnClick()
	{
		cCoinLab.SetTab( UpgradeType.Karma, false );
	}
}

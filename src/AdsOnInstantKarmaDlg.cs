using UnityEngine;

/// <summary>
/// The ads part of the instant karma dialog: once the potions run out, a ready video offers a
/// free one.
/// </summary>
public class AdsOnInstantKarmaDlg : MonoBehaviour
{
	public GameObject watchVideoBtn;

	public void UpdateDialog()
	{
		NGUITools.SetActive(watchVideoBtn, cMasterPrefs.Instance.InstantKarmaCount == 0 && cAdsManager.Instance.isVideoAdsAvailable());
	}
}

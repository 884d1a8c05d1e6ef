/*
 * On click, shows a Fairy-placement ad with the current fairy reward type.
 */
using UnityEngine;

public class eShowAdsOnFairyClick : MonoBehaviour {

	void OnClick()
	{
	    cAdsManager.Instance.ShowAds(AdPlacement.Fairy, cAdsOnFairy.currentRewardType);
    }
	
}

/*
 * Shows one way to get more coins, picked in priority order: video ad, wheel, slot, then buying
 * coins.
 */
using UnityEngine;

public class cNeedMoreCoinsDailog : MonoBehaviour {
	public GameObject video_dlg;
	public GameObject wheel_dlg;
	public GameObject slot_dlg;
	public GameObject buy_Coins_dlg;


	void OnEnable () 
	{
		ManageUI();		
	}

	public void ManageUI() 
	{
		// If any dialog is unassigned, nothing changes, not even the dialog currently active.
		if (video_dlg == null || wheel_dlg == null || slot_dlg == null || buy_Coins_dlg == null) 
		{
			return;
		}
		
		DisableAllUIDlgForFreeCoins();

		// A player with zero coins is sent to the video dialog even when no ad is reported
		// available.
		if (cAdsManager.Instance.isVideoAdsAvailable() || cMasterPrefs.Instance.Coins == 0) 
		{			
			video_dlg.SetActive(true);
		}
		else if (cMasterPrefs.Instance.SpinTokens >= 1) 
		{
			wheel_dlg.SetActive(true);				
		} 
		else if (cMasterPrefs.Instance.GoldBars >= 10) 
		{	
			slot_dlg.SetActive(true);
		} 
		else 
		{
			buy_Coins_dlg.SetActive(true);			
		}
	}

	private void DisableAllUIDlgForFreeCoins() 
	{
		video_dlg.SetActive(false);
		wheel_dlg.SetActive(false);
		slot_dlg.SetActive(false);
		buy_Coins_dlg.SetActive(false);
	}

	void OnApplicationPause (bool pauseStatus) 
	{
		// Runs the choice again on resume, so it reflects the values read at that moment.
		if (pauseStatus == false) 
		{
			ManageUI();
		}
	}
}

/*
 * Runs the grant-a-wish event dialog, which offers three rewards. FillKarmaBar fills karma to the
 * configured maximum. RefillCoins raises coins to the regen cap. FillPrizeBar sets the prize
 * dropper to the current level's drop rate. A wish that takes effect closes the dialog and reopens
 * the HUD. OnEnable shows the event title and character, plus a greeting for four event types.
 * Update keeps the countdown current.
 */
using UnityEngine;
using System;

public class cGrantAWish : MonoBehaviour
{
	public UISprite character;
	public UILabel title;
	public UILabel detailLabel;
	public UILabel TimerLabel;
	
	void OnEnable()
	{
		title.text = cEventsManager.GetActiveEventDialogueTitle ();
		character.atlas = cEventsManager.GetReferenceAtlasForCurrentEvent ();
		character.spriteName = cEventsManager.GetActiveEventDialogueSpriteName ();
		character.MakePixelPerfect ();

		// For any other event type, detailLabel keeps whatever text it already had.
		if (cEventsManager.GetCurrentEventType () == cEventsManager.EventType.Christmas) {
			detailLabel.text = "MERRY \n CHRISTMAS";
		} else if (cEventsManager.GetCurrentEventType () == cEventsManager.EventType.StPatrick) {
			detailLabel.text = "HAPPY \n ST. PATRICK'S DAY";
		} else if (cEventsManager.GetCurrentEventType () == cEventsManager.EventType.Dday) 
		{
			detailLabel.text = "REMEMBER \n THE TITANS";
		} else if (cEventsManager.GetCurrentEventType () == cEventsManager.EventType.Science) 
		{
			detailLabel.text = "LET'S \n CELEBRATE SCIENCE";
		}

	}

	void Update()
	{
		SetTimerLabel ();
	}

	public void FillKarmaBar()
	{
		cHud.ResetKarma();
		cData.AddKarma(gEconomy.generalSettings.maxKarma);
		cHud.UpdateKarmaFill (true);
		GrantWishDialogClose ();
	}

	public void RefillCoins()
	{
		// Coins are only ever raised. A player already at or above the cap gets nothing, and the
		// dialog stays open.
		if (cMasterPrefs.Instance.Coins < cData.GetRegenMax ()) {
			cMasterPrefs.Instance.Coins = cData.GetRegenMax ();
			GrantWishDialogClose ();
		}
	}

	public void FillPrizeBar()
	{
		// The player's level is used directly as the index into gEconomy.levels.
		cMasterPrefs.Instance.PrizeDropperCoins = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate;
		GrantWishDialogClose ();
	}

	public void GrantWishDialogClose()
	{
		cHudDialogs.HideGrantAWishEventRewardsCollectDialog ();
		gSimulation.isMenuRedirected = false; 
		cHud.OnOpen ();
	}
	private void SetTimerLabel()
	{
		
		TimeSpan timerInterval =  cEventsManager.GetCurrentEventEndDate() - DateTime.Now;
		string time ;
		if (timerInterval.Days < 1) {
			time = String.Format("{0,2:D1}", timerInterval.Hours); 
			time += "h:" + String.Format("{0,2:D2}", timerInterval.Minutes);
			time += "m:" + String.Format("{0,2:D2}", timerInterval.Seconds);
			time += "s";

		} else {
			time  = String.Format("{0,2:D1}", timerInterval.Days); 
			time += "d:" + String.Format("{0,2:D2}", timerInterval.Hours);
			time += "h:" + String.Format("{0,2:D2}", timerInterval.Minutes);
			time += "m";

		}
		TimerLabel.text = time;
	}
}

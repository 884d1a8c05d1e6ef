/*
 * Fills the event sale offer dialog. OnEnable shows the countdown and then picks the header text
 * and the character sprite. Both come from parallel arrays, using the current sale type's enum
 * value as the index. Update refreshes the countdown to the sale's end date on every frame.
 * HeaderLbl and SaleSprite are optional, but TimerLabel must be assigned.
 */
using UnityEngine;
using System;

public class cEventSaleBuilder : MonoBehaviour {

	public UILabel HeaderLbl;
	public UISprite SaleSprite;
	public UILabel TimerLabel;
	private bool isTimerInitialized;
	private DateTime initialTime;
	/// <summary>
	/// This array and SaleSpritesName are parallel, with twelve entries each, and their order must
	/// follow the sale type enum.
	/// </summary>
	private string[] SaleHeaders = new string[]{
		"NEW YEAR's SALE OFFER",
		"VALENTINE's SALE OFFER",
		"ST. PATRICK's SALE OFFER",
		"EASTER SALE OFFER",
		"CINCO DE MAYO SALE OFFER",
		"D-DAY SALE OFFER",
		"INDEPENDENCE SALE OFFER",
		"CAMPAIGN SALE OFFER",
		"SCIENCE SALE OFFER",
		"HALLOWEEN SALE OFFER",
		"THANKS GIVING SALE OFFER",
		"CHRISTMAS SALE OFFER"
	};
	private string[] SaleSpritesName = new string[]{
		"NewYear_Sale_Dlg_Character",
		"Valentine_Dlg_Sale_Character",
		"StPetric_Dlg_Sale_Character",
		"Easter_Dlg_Sale_Character",
		"CincoDeMayo_Dlg_Sale_Character",
		"D-Day_Dlg_Sale_Character",
		"Independence_Dlg_Sale_Character",
		"Scout_Dlg_Sale_Character", 
		"Science_Dlg_Sale_Character",
		"Halloween_Dlg_Sale_Character",
		"ThanksGiving_Dlg_Sale_Character",
		"Christmas_Dlg_Sale_Character"
	};

	void OnEnable()
	{
		initialTime = System.DateTime.Now;
		SetTimerLabel ();
		SetSale ();
	}
	// Update is called once per frame
	void Update () {
		SetTimerLabel ();
	}

	public void SetSale(){
		int EventSaleIndex = (int)cEventsManager.GetCurrentEventSaleType ();
		// An unassigned or destroyed Unity object tests false, so a missing header or sprite is
		// skipped.
		if (HeaderLbl) {
			HeaderLbl.text = SaleHeaders [EventSaleIndex];
		}
		if (SaleSprite) {
			SaleSprite.atlas = cEventsManager.GetReferenceAtlasForCurrentEvent ();
			SaleSprite.spriteName = SaleSpritesName [EventSaleIndex];
			SaleSprite.MakePixelPerfect ();
		}
	}

	private void SetTimerLabel()
	{
		
		// Counts down to the sale's end date, which is separate from the event end used by the
		// other dialogs.
		TimeSpan timerInterval =  cEventsManager.GetCurrentEventSaleEndDate() - DateTime.Now;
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

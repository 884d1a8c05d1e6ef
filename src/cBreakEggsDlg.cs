/*
 * Sets up the break-eggs event dialog from the active event. OnEnable loads the title and the
 * character sprite from the event's atlas. It places the character at y 66 for Independence and at
 * y 114 for any other event. It then restyles every closed and open sprite, and the instruction
 * label, as pumpkins, boxes or red eggs. Update refreshes the countdown to the event's end on
 * every frame. HalloweenOkClicked closes the dialog and reopens the HUD.
 */
using UnityEngine;
using System;

public class cBreakEggsDlg : MonoBehaviour
{
	public UISprite character;
	public UILabel title;
	public UILabel TimerLabel;
	public GameObject[] 		closeSprites;
	public GameObject[] 		openSprites;
	public UILabel 				breakEggslabel;

	void OnEnable()
	{
		title.text = cEventsManager.GetActiveEventDialogueTitle ();
		character.atlas = cEventsManager.GetReferenceAtlasForCurrentEvent ();
		character.spriteName = cEventsManager.GetActiveEventDialogueSpriteName ();
		// NGUI resizes the widget to the native size of the newly assigned sprite.
		character.MakePixelPerfect ();
		if (cEventsManager.GetCurrentEventType () == cEventsManager.EventType.Independence) {
			character.gameObject.transform.localPosition = new Vector3 (-9f,66f,0f);
		} else {
			character.gameObject.transform.localPosition = new Vector3 (-9f,114f,0f);
		}

		setEggsSprites ();
	}

	void setEggsSprites(){
		// Every entry in both arrays must carry a UISprite, because the GetComponent result is
		// used without a check.
		if (cEventsManager.GetCurrentEventType () == cEventsManager.EventType.Halloween) {
			for (int i = 0; i < closeSprites.Length; i++) {
				closeSprites[i].GetComponent<UISprite> ().spriteName = "close_pumpkin";
				closeSprites[i].GetComponent<UISprite> ().MakePixelPerfect ();
			}
			for (int i = 0; i < openSprites.Length; i++) {
				openSprites[i].GetComponent<UISprite> ().spriteName = "open_pumpkin";
				openSprites[i].GetComponent<UISprite> ().MakePixelPerfect ();
			}
			breakEggslabel.text = "Break any two Pumpkins";
		} else if (cEventsManager.GetCurrentEventType () == cEventsManager.EventType.Egypt) {
			for (int i = 0; i < closeSprites.Length; i++) {
				closeSprites[i].GetComponent<UISprite> ().spriteName = "close_box";
				closeSprites[i].GetComponent<UISprite> ().MakePixelPerfect ();
			}
			for (int i = 0; i < openSprites.Length; i++) {
				openSprites[i].GetComponent<UISprite> ().spriteName = "open_box";
				openSprites[i].GetComponent<UISprite> ().MakePixelPerfect ();
			}
			breakEggslabel.text = "Break any two Ice Cubes";

		} else {
			for (int i = 0; i < closeSprites.Length; i++) {
				closeSprites [i].GetComponent<UISprite> ().spriteName = "egg_red";
				closeSprites[i].GetComponent<UISprite> ().MakePixelPerfect ();
			}
			for (int i = 0; i < openSprites.Length; i++) {
				openSprites [i].GetComponent<UISprite> ().spriteName = "egg_red_broken";
				openSprites[i].GetComponent<UISprite> ().MakePixelPerfect ();
			}
			breakEggslabel.text = "Break any two Eggs";
		}
	}
	void Update()
	{
		SetTimerLabel ();
	}

	public void HalloweenOkClicked()
	{
		cHudDialogs.HideBreakEggsEventRewardsCollectDialog ();
		// The redirect flag is cleared before the HUD reopens, so the HUD opens as a normal open.
		gSimulation.isMenuRedirected = false; 
		cHud.OnOpen ();
	}


	private void SetTimerLabel()
	{
		// A time such as 1 day, 3 hours and 5 minutes shows as " 1d:03h:05m". Under a day it shows
		// seconds instead, so 2h 7m 9s becomes " 2h:07m:09s". Once the end date has passed, the
		// interval is negative and the under-a-day branch is taken.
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

/*
 * HUD button for the running event sale: on enable it takes the sale sprite, every frame it shows
 * the time left until GetCurrentEventSaleEndDate, and a click opens the sale offer dialog. When
 * the time runs out, the button deactivates itself.
 */
using UnityEngine;
using System;

public class eBuyEventSaleOffer : MonoBehaviour
{
	public UILabel TimerLabel;
	public UISprite BtnSprite;
	
	void OnEnable()
	{
		cEventsManager.SetHudSaleSprite(BtnSprite);
	}

	void OnClick()
	{
		Debug.Log("Click");
		cHudDialogs.ShowEventSaleOfferDialog();
	}

	void Update()
	{
		SetTimerLabel();
	}

	void SetTimerLabel() // set the time left we can display to players button in hud (event expires)
	{
		TimeSpan timeLeft = cEventsManager.GetCurrentEventSaleEndDate().Subtract(DateTime.Now);
		
		if (timeLeft.Minutes >= 0 && timeLeft.Seconds >= 0)
		{
			string TimerText;
			
			if(timeLeft.Days <1)
			{
				// Example: 2h 7m 9s gives " 2h:07m:09s"; width 2 pads single digits with a space.
				TimerText = string.Format ("{0,2:D1}", timeLeft.Hours);
				TimerText += "h:" + string.Format ("{0,2:D2}", timeLeft.Minutes);
				TimerText += "m:" + string.Format ("{0,2:D2}", timeLeft.Seconds);
				TimerText += "s";
			}
			else
			{
				TimerText = string.Format ("{0,2:D1}", timeLeft.Days);
				TimerText += "d:" + string.Format ("{0,2:D2}", timeLeft.Hours);
				TimerText += "h:" + string.Format ("{0,2:D2}", timeLeft.Minutes);
				TimerText += "m";
			}
			TimerLabel.text = TimerText;
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}

/*
 * HUD button for the current event reward: it takes the event sprite on enable and counts down
 * every frame to GetCurrentEventEndDate. A click spawns the prize, clears the preference that
 * shows the button, and refreshes the bottom-right HUD buttons.
 */
using UnityEngine;
using System;

public class eSpawnEventReward : MonoBehaviour
{
	public UISprite BtnSprite;
	public UILabel TimerLabel;
	
	void OnEnable()
	{
		cEventsManager.SetHudSprite(BtnSprite);
	}
	
	void OnClick()
	{
        cEventsManager.SpawnEventReward();
		cMasterPrefs.Instance.ShouldShowEventRewardBtn = false;
		cHud.UpdateBottomRightBtns();
	}
	
	void Update()
	{
		SetTimerLabel();
	}
	
	void SetTimerLabel() // set the time left we can display to players button in hud (event expires)
	{
		TimeSpan timeLeft = cEventsManager.GetCurrentEventEndDate().Subtract(DateTime.Now);
		
		// Once the end time has passed, the span's components turn negative and the button hides
		// itself; 1 day 3h 5m displays as " 1d:03h:05m".
		if (timeLeft.Minutes >= 0 && timeLeft.Seconds >= 0)
		{
			string TimerText;
			
			if(timeLeft.Days <1)
			{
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

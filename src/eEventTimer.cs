/*
 * Refreshes four countdown labels once a second from a TimeSpan; when no time is left, it stops
 * the repeat and shows zeros.
 */
using System;
using UnityEngine;

public class eEventTimer : MonoBehaviour
{
	public UILabel daysLbl;
	public UILabel hoursLbl;
	public UILabel minsLbl;
	public UILabel secsLbl;

	void Start()
	{
		InvokeRepeating("UpdateCounters", 0, 1);
	}
	
	void UpdateCounters()
	{
		TimeSpan timeSpan = new TimeSpan();
		bool doesEventExists = false;
		if (doesEventExists && timeSpan.TotalSeconds > 0)
		{
			// Days are truncated, so 1.9 days gives "01", and D2 pads to two digits, so 5 minutes
			// shows "05".
			daysLbl.text = string.Format("{0,2:D2}", (Int32)timeSpan.TotalDays);
			hoursLbl.text = string.Format("{0,2:D2}", timeSpan.Hours);
			minsLbl.text = string.Format("{0,2:D2}", timeSpan.Minutes);
			secsLbl.text = string.Format("{0,2:D2}", timeSpan.Seconds);
		}
		else
		{
			CancelInvoke("UpdateCounters");
			daysLbl.text = "00";
			hoursLbl.text = "00";
			minsLbl.text = "00";
			secsLbl.text = "00";
		}

	}
}

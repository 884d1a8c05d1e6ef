using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Second extension of the old player save: diamonds and the coin score. Stored as XML under its
/// own PlayerPrefs key; the server sends the same fields by name.
/// </summary>
public class mPlayerExt2
{
	public const string kSaveKey = "game_save_ext2";

	public int diamonds;

	public int coinScore;

	public void Load()
	{
		string text = PlayerPrefs.GetString(kSaveKey, cPlayerPrefs.kNotFound);
		if (text == cPlayerPrefs.kNotFound)
		{
			SetDefaultData();
			return;
		}
		XmlSerializer ser = new XmlSerializer(typeof(mPlayerExt2));
		mPlayerExt2 saved = (mPlayerExt2)ser.Deserialize(new StringReader(text));
		diamonds = saved.diamonds;
		coinScore = saved.coinScore;
	}

	public void SetDefaultData()
	{
		diamonds = 0;
		coinScore = 0;
	}

	public void LoadExt2FromServerResponse(Dictionary<string, object> user_data)
	{
		if (user_data.ContainsKey("diamonds"))
			diamonds = Convert.ToInt32(user_data["diamonds"]);
		if (user_data.ContainsKey("coinScore"))
			coinScore = Convert.ToInt32(user_data["coinScore"]);
	}
}

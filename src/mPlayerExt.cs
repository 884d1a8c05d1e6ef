using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Extension of the old player save: the jungle table, gold bars, potions and the spawn pools.
/// Stored as XML under its own PlayerPrefs key.
/// </summary>
public class mPlayerExt
{
	public const string kSaveKey = "game_save_ext";

	public int goldBars;

	public int instantKarmaCount;

	public List<mTableItem> tableItems_Jungle = new List<mTableItem>();

	public List<mPoolPrize> spawnPool = new List<mPoolPrize>();

	public List<mPoolPrize> vodooSpawnPool = new List<mPoolPrize>();

	public List<mPoolPrize> notNeededPool = new List<mPoolPrize>();

	public void Load()
	{
		string text = PlayerPrefs.GetString(kSaveKey, cPlayerPrefs.kNotFound);
		if (text == cPlayerPrefs.kNotFound)
		{
			SetDefaultData();
			return;
		}
		XmlSerializer ser = new XmlSerializer(typeof(mPlayerExt));
		mPlayerExt saved = (mPlayerExt)ser.Deserialize(new StringReader(text));
		goldBars = saved.goldBars;
		instantKarmaCount = saved.instantKarmaCount;
		tableItems_Jungle = saved.tableItems_Jungle;
		spawnPool = saved.spawnPool;
		vodooSpawnPool = saved.vodooSpawnPool;
		notNeededPool = saved.notNeededPool;
	}

	public void SetDefaultData()
	{
		goldBars = 0;
		instantKarmaCount = 0;
		tableItems_Jungle = new List<mTableItem>();
		spawnPool = new List<mPoolPrize>();
		vodooSpawnPool = new List<mPoolPrize>();
		notNeededPool = new List<mPoolPrize>();
	}

	/// <summary>
	/// Empties the spawn pools and writes the emptied save back, if there is one.
	/// </summary>
	public void ClearJunkPoolPrefsOnDisk()
	{
		spawnPool.Clear();
		vodooSpawnPool.Clear();
		notNeededPool.Clear();
		if (PlayerPrefs.HasKey(kSaveKey))
		{
			XmlSerializer ser = new XmlSerializer(typeof(mPlayerExt));
			StringWriter writer = new StringWriter();
			ser.Serialize(writer, this);
			PlayerPrefs.SetString(kSaveKey, writer.ToString());
			PlayerPrefs.Save();
		}
	}
}

using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The jungle table's prizes in the old save, ten prizes in three colours each, at index
/// (prizeId - 1) * 3 + color. A new object reads itself from its PlayerPrefs key.
/// </summary>
public class mStoredPrizes
{
	public const string kSaveKey = "game_save_prizes";

	public mPrizeStored[] prizes = new mPrizeStored[30];

	public mStoredPrizes()
	{
		string json = PlayerPrefs.GetString(kSaveKey, cPlayerPrefs.kNotFound);
		if (json != cPlayerPrefs.kNotFound)
		{
			prizes = JsonConvert.DeserializeObject<mPrizeStored[]>(json);
		}
	}

	/// <summary>
	/// Takes the prizes from the server's "storedPrizes" entry, when it has one.
	/// </summary>
	public void LoadPrizesFromServerResponse(Dictionary<string, object> data)
	{
		if (data.ContainsKey("storedPrizes"))
		{
			prizes = JToken.FromObject(data["storedPrizes"]).ToObject<mPrizeStored[]>();
		}
	}
}

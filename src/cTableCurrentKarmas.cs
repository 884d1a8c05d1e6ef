using UnityEngine;

/// <summary>
/// The karma type and the karma meter's fill of each table (0 ocean, 1 jungle), kept in the
/// prefs so they survive a restart.
/// </summary>
public static class cTableCurrentKarmas
{
	private const string kKarmaType = "kKarmaType_";
	private const string kKarmaFill = "kKarmaFill_";

	// the ocean table starts with the cannon, the jungle table with the monkey drum
	private static int[] defaultKarmaTypes = { cKarmas.InstantKarmaCannon, cKarmas.InstantKarmaEgyptMonkeyDrum };

	public static int GetKarmaTypeForCurrentTable()
	{
		int table = cMasterPrefs.Instance.TableId;
		return PlayerPrefs.GetInt(kKarmaType + table, defaultKarmaTypes[table]);
	}

	public static void SetKarmaTypeForCurrentTable(int karmaType)
	{
		SetKarmaTypeForTable(cMasterPrefs.Instance.TableId, karmaType);
	}

	public static void SetKarmaTypeForTable(int table, int karmaType)
	{
		PlayerPrefs.SetInt(kKarmaType + table, karmaType);
	}

	public static float GetKarmaFillForCurrentTable()
	{
		return PlayerPrefs.GetFloat(kKarmaFill + cMasterPrefs.Instance.TableId, 0f);
	}

	public static void SetKarmaFillForTable(int table, float fill)
	{
		PlayerPrefs.SetFloat(kKarmaFill + table, fill);
	}

	/// <summary>
	/// Adds delta to the current table's fill, kept between 0 and the economy's maxKarma.
	/// </summary>
	public static void UpdateKarmaFillForCurrentTable(float delta)
	{
		float fill = Mathf.Clamp(GetKarmaFillForCurrentTable() + delta, 0f, gEconomy.generalSettings.maxKarma);
		PlayerPrefs.SetFloat(kKarmaFill + cMasterPrefs.Instance.TableId, fill);
	}
}

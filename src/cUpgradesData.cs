using System;

/// <summary>
/// Levels and research state of the chip, karma and special upgrades, kept in cMasterPrefs.
/// Every upgrade starts at level 1 and goes up to kMaxLevel.
/// </summary>
public static class cUpgradesData
{
	public const int kMaxLevel = 10;

	// The upgrade ids the coin lab shows per type (special id 3 has no cell).
	private static readonly int[] chipIds = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
	private static readonly int[] karmaIds = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
	private static readonly int[] specialIds = { 1, 2, 4, 5 };

	private static int[] GetIds(UpgradeType type)
	{
		if (type == UpgradeType.Chip)
			return chipIds;
		if (type == UpgradeType.Karma)
			return karmaIds;
		return specialIds;
	}

	public static mUpgradeState GetUpgrade(UpgradeType type, int id)
	{
		string key = type + "_" + id;
		mUpgradeState upgrade;
		if (!cMasterPrefs.Instance.Upgrades.TryGetValue(key, out upgrade))
		{
			upgrade = new mUpgradeState();
			cMasterPrefs.Instance.Upgrades[key] = upgrade;
		}
		return upgrade;
	}

	public static int GetUpgradeLevel(UpgradeType type, int id)
	{
		return GetUpgrade(type, id).upgradelevel;
	}

	/// <summary>
	/// 0 idle, 1 researching.
	/// </summary>
	public static int GetUpgradeState(UpgradeType type, int id)
	{
		return GetUpgrade(type, id).slotState;
	}

	/// <summary>
	/// Raises the level by one, up to kMaxLevel, and ends any research.
	/// </summary>
	public static void IncrementUpgradeLevel(UpgradeType type, int id)
	{
		mUpgradeState upgrade = GetUpgrade(type, id);
		if (upgrade.upgradelevel < kMaxLevel)
			upgrade.upgradelevel++;
		upgrade.slotState = (int)SlotState.none;
	}

	public static void StartUpgradeResearch(UpgradeType type, int id)
	{
		mUpgradeState upgrade = GetUpgrade(type, id);
		upgrade.slotState = (int)SlotState.researching;
		upgrade.researchStartTime = DateTime.Now.ToBinary();
	}

	/// <summary>
	/// True when research can start: not maxed, not researching, and the recipe is held.
	/// </summary>
	public static bool IsUpgradeReady(UpgradeType type, int id)
	{
		mUpgradeState upgrade = GetUpgrade(type, id);
		if (upgrade.upgradelevel >= kMaxLevel || upgrade.slotState == (int)SlotState.researching)
			return false;
		return cCoinLab.PlayerHasItems(cData.GetRecipeForUpgrade(type, id, upgrade.upgradelevel));
	}

	/// <summary>
	/// The first upgrade of this type that is ready, -1 when none is.
	/// </summary>
	public static int GetFirstUpgradeReadyId(UpgradeType type)
	{
		foreach (int id in GetIds(type))
		{
			if (IsUpgradeReady(type, id))
				return id;
		}
		return -1;
	}

	public static int GetRecepiesReadyCount()
	{
		int count = 0;
		foreach (UpgradeType type in new[] { UpgradeType.Chip, UpgradeType.Karma, UpgradeType.Special })
		{
			foreach (int id in GetIds(type))
			{
				if (IsUpgradeReady(type, id))
					count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Levels gained over all upgrades, from 0 (all at level 1) to 1 (all maxed).
	/// </summary>
	public static float GetAllUpgradesProgressPercentage()
	{
		int gained = 0;
		int total = 0;
		foreach (UpgradeType type in new[] { UpgradeType.Chip, UpgradeType.Karma, UpgradeType.Special })
		{
			foreach (int id in GetIds(type))
			{
				gained += GetUpgradeLevel(type, id) - 1;
				total += kMaxLevel - 1;
			}
		}
		return (float)gained / total;
	}
}

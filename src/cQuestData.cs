using System.Linq;

/// <summary>
/// Progress on the quest cards of gEconomy.questCardsList: which cells are unlocked, kept in
/// cMasterPrefs per card. A card is revealed (complete) when all its cells are unlocked.
/// </summary>
public static class cQuestData
{
	// Quest cards whose completion unlocks an instant karma power.
	public const int gumBallUnlockQuestCard = 11;
	public const int megaDozerMonkeyUnlockQuestCard = 21;
	public const int candyWallsUnlockQuestCard = 31;
	public const int cocaCocaUnlockQuestCard = 71;
	// From this card on, an active jungle fence also blocks the monkey mega dozer.
	public const int monkeyMachineActiveByMonkeyMegadozerQuestCard = 51;

	private static mQuestCardState GetState(int cardId)
	{
		mQuestCardState state;
		if (!cMasterPrefs.Instance.QuestCards.TryGetValue(cardId, out state))
		{
			state.Id = cardId;
			state.cardLockState = true;
			state.cellsStateList = new bool[gEconomy.questCardsList[cardId].questCells];
		}
		return state;
	}

	/// <summary>
	/// The lowest card that is not yet complete, -1 when every card is.
	/// </summary>
	public static int GetCurrentQuestCardInProgressId(int tableId)
	{
		foreach (int cardId in gEconomy.questCardsList.Keys.OrderBy(id => id))
		{
			if (!IsQuestCardRevealed(cardId))
				return cardId;
		}
		return -1;
	}

	public static bool IsQuestCardRevealed(int cardId)
	{
		if (!gEconomy.questCardsList.ContainsKey(cardId))
			return false;
		return GetState(cardId).cardRevealState;
	}

	public static bool IsQuestCardInProgress(int cardId)
	{
		return cardId == GetCurrentQuestCardInProgressId(cMasterPrefs.Instance.TableId);
	}

	public static bool IsQuestCellLocked(int cardId, int cellIndex)
	{
		return !GetState(cardId).cellsStateList[cellIndex];
	}

	public static void UnlockQuestCell(int cardId, int cellIndex)
	{
		mQuestCardState state = GetState(cardId);
		state.cardLockState = false;
		state.cellsStateList[cellIndex] = true;
		state.cardRevealState = state.cellsStateList.All(unlocked => unlocked);
		cMasterPrefs.Instance.QuestCards[cardId] = state;
		cMasterPrefs.Instance.WriteToDisk();
	}

	public static int GetUnlockedQuestCellsCount(int cardId)
	{
		return GetState(cardId).cellsStateList.Count(unlocked => unlocked);
	}

	public static int GetUnlockedQuestCount()
	{
		return gEconomy.questCardsList.Keys.Count(IsQuestCardRevealed);
	}

	/// <summary>
	/// Locked cells of the card in progress whose need the player already meets.
	/// </summary>
	public static int GetReadyToUnlockQuestCellsOfCurrentQuest()
	{
		int cardId = GetCurrentQuestCardInProgressId(cMasterPrefs.Instance.TableId);
		if (cardId == -1)
			return 0;
		mQuestCard card = gEconomy.questCardsList[cardId];
		int count = 0;
		for (int i = 0; i < card.questCells; i++)
		{
			if (IsQuestCellLocked(cardId, i) && IsCellNeedMet(card.cellsList[i]))
				count++;
		}
		return count;
	}

	private static bool IsCellNeedMet(mQuestCell cell)
	{
		cMasterPrefs prefs = cMasterPrefs.Instance;
		switch (cell.type)
		{
		case 1: return prefs.GoldBars >= cell.quantity;
		case 2: return prefs.Dollars >= cell.quantity;
		case 3: return cPrizeData.HasEnoughPrize(gConstants.cJungleTableId, cell.prizeId, cell.prizeColor, cell.quantity);
		case 4: return cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId) >= cell.quantity;
		case 5: return cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId) >= cell.quantity;
		case 6: return cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId) >= cell.quantity;
		case 7: return prefs.CoinScore >= cell.quantity;
		case 8: return prefs.Diamonds >= cell.quantity;
		case 9: return prefs.SlotWinUsedCount >= cell.quantity;
		case 10: return prefs.SpinWheelUsedCount >= cell.quantity;
		case 11: return prefs.InstantKarmaUsedCount >= cell.quantity;
		}
		return false;
	}
}

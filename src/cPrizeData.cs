/// <summary>
/// The prizes the player holds on each table, in three colours (0 yellow, 1 blue, 2 red). Kept in
/// cMasterPrefs as a total and a consumed count per prize and colour.
/// </summary>
public static class cPrizeData
{
	private static mPrizeStored[] GetTablePrizes(int tableId)
	{
		mPrizeStored[] prizes;
		if (!cMasterPrefs.Instance.Prizes.TryGetValue(tableId, out prizes))
		{
			prizes = new mPrizeStored[30];
			cMasterPrefs.Instance.Prizes[tableId] = prizes;
		}
		return prizes;
	}

	private static int Index(int prizeId, int color)
	{
		return (prizeId - 1) * 3 + color;
	}

	public static void AddPrize(int tableId, int prizeId, int color)
	{
		GetTablePrizes(tableId)[Index(prizeId, color)].totalCount++;
	}

	public static int GetCountForPrizeWithColor(int tableId, int prizeId, int color)
	{
		mPrizeStored prize = GetTablePrizes(tableId)[Index(prizeId, color)];
		return prize.totalCount - prize.consumedCount;
	}

	public static bool HasEnoughPrize(int tableId, int prizeId, int color, int quantity)
	{
		return GetCountForPrizeWithColor(tableId, prizeId, color) >= quantity;
	}

	public static void ConsumePrizeWithAmount(int tableId, int prizeId, int color, int amount)
	{
		GetTablePrizes(tableId)[Index(prizeId, color)].consumedCount += amount;
	}

	/// <summary>
	/// Takes the recipe's three prizes, each in the colour of its line.
	/// </summary>
	public static void ConsumePrizeWithRecipe(int tableId, mRecipe recipe)
	{
		ConsumePrizeWithAmount(tableId, recipe.prize1, 0, recipe.prize1Count);
		ConsumePrizeWithAmount(tableId, recipe.prize2, 1, recipe.prize2Count);
		ConsumePrizeWithAmount(tableId, recipe.prize3, 2, recipe.prize3Count);
	}

	public static int GetAllPrizesCount(int tableId)
	{
		int count = 0;
		for (int prizeId = 1; prizeId <= 10; prizeId++)
		{
			for (int color = 0; color < 3; color++)
			{
				count += GetCountForPrizeWithColor(tableId, prizeId, color);
			}
		}
		return count;
	}

	public static mPrizeSet GetPrizeForTable(int tableId, int prizeId)
	{
		mPrizeSet prize = new mPrizeSet();
		prize.yellowCount = GetCountForPrizeWithColor(tableId, prizeId, 0);
		prize.blueCount = GetCountForPrizeWithColor(tableId, prizeId, 1);
		prize.redCount = GetCountForPrizeWithColor(tableId, prizeId, 2);
		return prize;
	}

	/// <summary>
	/// True when a locked prize cell of the quest card in progress asks for this prize and colour.
	/// </summary>
	public static bool IsImportantPrize(int tableId, int prizeId, int color)
	{
		int cardId = cQuestData.GetCurrentQuestCardInProgressId(tableId);
		if (cardId == -1)
			return false;
		mQuestCard card = gEconomy.questCardsList[cardId];
		for (int i = 0; i < card.questCells; i++)
		{
			mQuestCell cell = card.cellsList[i];
			if (cell.type == 3 && cell.prizeId == prizeId && cell.prizeColor == color && cQuestData.IsQuestCellLocked(cardId, i))
				return true;
		}
		return false;
	}
}

/*
 * Keeps prize pools for the ocean and jungle tables and draws random prizes from them. The needed
 * pools are rebuilt from the quest card in progress and hold its still-locked prize cells. The
 * quest and not-needed pools are fixed lists filled by Initialize. Draw methods pick a pool from a
 * random roll and from the table cTable reports as current, then return an entry chosen at a
 * uniformly random index. Initialize must run before any draw, and the needed pools reflect quest
 * progress only as of their last rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

public static class cPool
{
    public static List<mPoolPrize> neededPoolOcean = new List<mPoolPrize>();
    public static List<mPoolPrize> neededPoolJungle = new List<mPoolPrize>();

	public static List<mPoolPrize> allQuestPoolOcean = new List<mPoolPrize>();
    public static List<mPoolPrize> allQuestPoolJungle = new List<mPoolPrize>();

	private static List<mPoolPrize> notNeededPoolOcean = new List<mPoolPrize>();
	private static List<mPoolPrize> notNeededPoolJungle = new List<mPoolPrize>();

	/// <summary>
	/// Set by InitializeNeededPool when the table has no quest card in progress;
	/// IsNeededPrizeAvailable then reports no needed prize for that table.
	/// </summary>
	private static bool IsOceansAllCardsRevealed = false;
    private static bool IsJunglesAllCardsRevealed = false;

	/// <summary>
	/// The filler and quest lists are appended to, so each call adds another copy of every entry.
	/// </summary>
	public static void Initialize()
	{
		InitializeNotNeededPools ();
		InitializeAllQuestPools ();
		InitializeNeededPools ();
	}

	public static void InitializeNeededPools()
	{
        IsJunglesAllCardsRevealed = false;
        InitializeNeededPool(gConstants.cOceanTableId);
        InitializeNeededPool(gConstants.cJungleTableId);
	}
	
    public static void InitializeNotNeededPools()
    {
        InitializeNotNeededPoolOcean();
        InitializeNotNeededPoolJungle();
    }

    public static void InitializeAllQuestPools()
    {
        InitializeAllQuestPoolOcean();
        InitializeAllQuestPoolJungle();
    }

    /// <summary>
    /// Rebuilds the needed pool of the table tableId from that table's quest card in progress.
    /// </summary>
    public static void InitializeNeededPool(int tableId)
	{
		// Any id other than the ocean id selects the jungle pool.
		List<mPoolPrize> neededPool = tableId == gConstants.cOceanTableId ? cPool.neededPoolOcean : cPool.neededPoolJungle;
		neededPool.Clear ();

		// -1 means no card is in progress, which leaves the pool empty and marks the table as all
		// revealed.
		int questId = cQuestData.GetCurrentQuestCardInProgressId (tableId);
		bool allRevealed = questId == -1;
		SetAllCardsRevealed (tableId, allRevealed);

		if (allRevealed)
			return;
		
		mQuestCard qCard = gEconomy.questCardsList [questId];	

		// questCells sets how many cells are read, so cellsList must hold at least that many.
		int qCount = qCard.questCells;
		mQuestCell qCell;	
		mPoolPrize prize;
        for (int i = 0; i < qCount; i++)
        {
            qCell = qCard.cellsList[i];

            // Only type-3 cells that are still locked enter the pool, one entry per cell with its
            // prize id and colour. Example: a card whose cells 2 and 5 are locked type-3 cells
            // yields two entries.
            if (qCell.type == 3 && cQuestData.IsQuestCellLocked(questId, i))
            {
                prize = new mPoolPrize();
                prize.id = qCell.prizeId; 
                prize.color = qCell.prizeColor; 
                neededPool.Add(prize);
            }
		}
	}

	/// <summary>
	/// Ids other than the two table ids change neither flag.
	/// </summary>
	private static void SetAllCardsRevealed(int tableId, bool allRevealed)
	{
		if (tableId == gConstants.cOceanTableId)
			IsOceansAllCardsRevealed = allRevealed;
        else if (tableId == gConstants.cJungleTableId)
			IsJunglesAllCardsRevealed = allRevealed;
	}

	/// <summary>
	/// Sixteen entries: colour 0 with ids 2 to 7, colour 1 with ids 1, 3, 5 and 8, and colour 2
	/// with ids 1, 2, 4, 6, 7 and 8.
	/// </summary>
	private static void InitializeNotNeededPoolOcean()
	{
		mPoolPrize prize;	
		prize = new mPoolPrize();
		prize.color = 0;
		prize.id = 2;
		notNeededPoolOcean.Add (prize);
		prize.id = 3; notNeededPoolOcean.Add(prize);
		prize.id = 4; notNeededPoolOcean.Add(prize);
		prize.id = 5; notNeededPoolOcean.Add(prize);
		prize.id = 6; notNeededPoolOcean.Add(prize);
		prize.id = 7; notNeededPoolOcean.Add(prize);

		prize.color = 1;
		prize.id = 1; notNeededPoolOcean.Add(prize);
		prize.id = 3; notNeededPoolOcean.Add(prize);
		prize.id = 5; notNeededPoolOcean.Add(prize);
		prize.id = 8; notNeededPoolOcean.Add(prize);		
		
		prize.color = 2;
		prize.id = 1; notNeededPoolOcean.Add(prize);
		prize.id = 2; notNeededPoolOcean.Add(prize);
		prize.id = 4; notNeededPoolOcean.Add(prize);
		prize.id = 6; notNeededPoolOcean.Add(prize);
		prize.id = 7; notNeededPoolOcean.Add(prize);
		prize.id = 8; notNeededPoolOcean.Add(prize);
	}

	/// <summary>
	/// Fourteen entries: colour 0 with ids 2 to 5, colour 1 with ids 1, 5 and 8, and colour 2 with
	/// ids 1 to 4 and 6 to 8.
	/// </summary>
	private static void InitializeNotNeededPoolJungle()
	{
		mPoolPrize prize;
		prize = new mPoolPrize();
		prize.color = 0;
		prize.id = 2;
		notNeededPoolJungle.Add(prize);
		prize.id = 3; notNeededPoolJungle.Add(prize);
		prize.id = 4; notNeededPoolJungle.Add(prize);
		prize.id = 5; notNeededPoolJungle.Add(prize);

		prize.color = 1;
		prize.id = 1; notNeededPoolJungle.Add(prize);
		prize.id = 5; notNeededPoolJungle.Add(prize);
		prize.id = 8; notNeededPoolJungle.Add(prize);

		prize.color = 2;
		prize.id = 1; notNeededPoolJungle.Add(prize);
		prize.id = 2; notNeededPoolJungle.Add(prize);
		prize.id = 3; notNeededPoolJungle.Add(prize);
		prize.id = 4; notNeededPoolJungle.Add(prize);
		prize.id = 6; notNeededPoolJungle.Add(prize);
		prize.id = 7; notNeededPoolJungle.Add(prize);
		prize.id = 8; notNeededPoolJungle.Add(prize);
	}

	/// <summary>
	/// Sixteen entries; under colour 2, ids 9 and 10 are each added twice, and every Add is one
	/// equally likely index for a draw.
	/// </summary>
	public static void InitializeAllQuestPoolOcean()
	{
		mPoolPrize prize;
		prize = new mPoolPrize();
		prize.color = 0;
		prize.id = 1;
		allQuestPoolOcean.Add(prize);
		prize.id = 10; allQuestPoolOcean.Add(prize);
		prize.id = 9; allQuestPoolOcean.Add(prize);
		prize.id = 8; allQuestPoolOcean.Add(prize);

		prize.color = 1;
		prize.id = 2; allQuestPoolOcean.Add(prize);
		prize.id = 9; allQuestPoolOcean.Add(prize);
		prize.id = 4; allQuestPoolOcean.Add(prize);
		prize.id = 10; allQuestPoolOcean.Add(prize);
		prize.id = 6; allQuestPoolOcean.Add(prize);
		prize.id = 7; allQuestPoolOcean.Add(prize);

		prize.color = 2;
		prize.id = 10; allQuestPoolOcean.Add(prize);
		prize.id = 3; allQuestPoolOcean.Add(prize);
		prize.id = 9; allQuestPoolOcean.Add(prize);
		prize.id = 5; allQuestPoolOcean.Add(prize);
		prize.id = 9; allQuestPoolOcean.Add(prize);
		prize.id = 10; allQuestPoolOcean.Add(prize);
	}

	/// <summary>
	/// Sixteen entries, with colour 2 id 9 added twice.
	/// </summary>
	public static void InitializeAllQuestPoolJungle()
	{
		mPoolPrize prize;
		prize = new mPoolPrize();
		prize.color = 0;
		prize.id = 1;
		allQuestPoolJungle.Add(prize);
		prize.id = 6; allQuestPoolJungle.Add(prize);
		prize.id = 7; allQuestPoolJungle.Add(prize);
		prize.id = 10; allQuestPoolJungle.Add(prize);
		prize.id = 9; allQuestPoolJungle.Add(prize);
		prize.id = 8; allQuestPoolJungle.Add(prize);

		prize.color = 1;
		prize.id = 2; allQuestPoolJungle.Add(prize);
		prize.id = 9; allQuestPoolJungle.Add(prize);
		prize.id = 3; allQuestPoolJungle.Add(prize);
		prize.id = 4; allQuestPoolJungle.Add(prize);
		prize.id = 10; allQuestPoolJungle.Add(prize);
		prize.id = 6; allQuestPoolJungle.Add(prize);

		prize.color = 2;
		prize.id = 10; allQuestPoolJungle.Add(prize);
		prize.id = 9; allQuestPoolJungle.Add(prize);
		prize.id = 5; allQuestPoolJungle.Add(prize);
		prize.id = 9; allQuestPoolJungle.Add(prize);
	}

	//Special/Boosters
	public static mPoolPrize GetPrizeFromAllThreePools()
	{
		// Random.Range with int bounds excludes the upper one, giving 1 to 99. Values 1 to 12 (12
		// of 99) try the needed pool and fall back to the quest pool, 13 to 20 (8 of 99) take the
		// quest pool, and 21 to 99 (79 of 99) take the not-needed pool. Example: a roll of 15 goes
		// to the quest pool.
		int chance = Random.Range(1, 100);
        if (chance <= 12)
        {
            if (IsNeededPrizeAvailable())
            {
                return GetPrizeFromNeededPools();
            }
            else
            {
                return GetPrizeFromAllQuestPools();
            }
        }
        else if (chance <= 20)
        {
           return GetPrizeFromAllQuestPools();
        }
        else
        {
           return GetPrizeFromNotNeededPools();
        }
	}

	public static bool IsNeededPrizeAvailable()
	{
		// The revealed flag of the current table answers first; otherwise the answer is whether
		// that table's needed pool has entries.
		if (cTable.IsOceanTable() && IsOceansAllCardsRevealed)
			return false;
        else if (cTable.IsJungleTable() && IsJunglesAllCardsRevealed)
			return false;

        List<mPoolPrize> poolForCurrentTable = GetNeededPoolForCurrentTable();
        return poolForCurrentTable.Count > 0;
	}

    private static List<mPoolPrize> GetNeededPoolForCurrentTable()
    {
        // Defaults to the ocean pool unless the current table is the jungle table.
        List<mPoolPrize> neededPool = cPool.neededPoolOcean;
        if (cTable.IsJungleTable())
        {
            neededPool = cPool.neededPoolJungle;
        }
        return neededPool;
    }

	public static mPoolPrize GetPrizeFromNeededPools()
	{
        // Being public, this checks availability itself; with no needed prize it returns id 10
        // with the other fields left at their defaults.
        if (IsNeededPrizeAvailable())
        {
            List<mPoolPrize> neededPool = GetNeededPoolForCurrentTable();
		    int randomID = Random.Range (0, neededPool.Count);
		    return neededPool [randomID];
        }
        else
        {
            return new mPoolPrize() { id = 10 };
        }
	}

	//Card reveal + Offers
	public static mPoolPrize GetRandomBoughtPrize()
	{
		// Range(0, 100) yields 0 to 99, so rolls 0 to 40 (41 in 100) draw from the quest pool and
		// 41 to 99 (59 in 100) from the not-needed pool.
		int chance = Random.Range(0, 100);
        if (chance <= 40)
        {
            return GetPrizeFromAllQuestPools();
        }
        else
        {
		    return GetPrizeFromNotNeededPools();
        }
	}

    private static mPoolPrize GetPrizeFromNotNeededPools()
    {
        // Any table other than ocean uses the jungle list, while GetNeededPoolForCurrentTable
        // defaults to ocean. The list must be non-empty, because Range(0, 0) returns 0 and
        // indexing an empty list throws.
        List<mPoolPrize> notNeededPool = cTable.IsOceanTable() ? notNeededPoolOcean : notNeededPoolJungle;
        var randomID = Random.Range(0, notNeededPool.Count);
        return notNeededPool[randomID];
    }

	private static mPoolPrize GetPrizeFromAllQuestPools()
	{
		List<mPoolPrize> questPool = cTable.IsOceanTable() ? allQuestPoolOcean : allQuestPoolJungle;
		int randomID = Random.Range (0, questPool.Count);
		return questPool [randomID];
	}

	public static mPoolPrize GetRandomPrizeFromAllPrizes()
	{
		// Ignores pools and table: id 1 to 10 and colour 0 to 2, each drawn uniformly.
		return new mPoolPrize () { id = Random.Range (1, 11), color = Random.Range (0, 3) };
	}
}

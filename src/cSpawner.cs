/*
 * Spawns and tracks every coin, special coin, spin token and prize placed on the play table.
 * TickSpawns is the per-frame driver: it drains three FIFO queues (blitz coins, prizes, special
 * coins) one item per short interval, then runs special-coin, spin-token and zombie checks at most
 * once a second, only while a tap drop is recent and the main menu UI is active. Nearly every
 * spawn passes through RegisterSpawn, which adds the instance to the active table's list in
 * gSimulation and updates the counters that cap further spawns. Prize placement shares static
 * state: DoPrizeSpawn stores the prefab and rotation that a later AddPrize call reuses. Initialize
 * must run before ticking so that coinRefData and helper are set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class cSpawner
{
	/// <summary>
	/// Highest index into pdzZ before GetPrizeDropPosition wraps to 0, so later-session prizes
	/// alternate between pdzZ[0] and pdzZ[1].
	/// </summary>
	private const int maxPrizeDropZoneIndex = 1;
	private const float firstSessionPrizePos = 4.5f; // a little bit more in front to show first prize

	// well known refs
	public static pInactiveReferences		coinRefData;
	public static GameObject				eventPrefab;

	// internal data
	public static float						lastDropStamp;
	public static float						lastPrizeSpawnStamp;
	/// <summary>
	/// FIFO queues: the head entry is copied into the matching current* field and is removed only
	/// once that entry is exhausted.
	/// </summary>
	public static List<mMultiSpawnBlitz>	multiSpawnBlitzQ = new List<mMultiSpawnBlitz>();
	public static List<mMultiSpawnPrize>	multiSpawnPrizeQ = new List<mMultiSpawnPrize>();
    public static List<mMultiSpawnSpecial>  multiSpawnSpecialQ = new List<mMultiSpawnSpecial>();
    /// <summary>
    /// Each current* field refers to the same object as its queue's element 0, which is why
    /// RemoveAt(0) right after clearing it removes the finished entry.
    /// </summary>
    public static mMultiSpawnBlitz			currentMultiSpawnBlitz;
    public static mMultiSpawnPrize			currentMultiSpawnPrize;
    public static mMultiSpawnSpecial        currentMultiSpawnSpecial;
	public static float						lastMultiBlitzStamp;
	public static int						maxMultiBlitz;
	public static int						multiBlitzCount;
	public static bool						doMultiBlitz;
    /// <summary>
    /// Set by RegisterSpawn whenever a prefab tagged "magnetCoin" is registered; nothing in this
    /// class sets it back to false.
    /// </summary>
    public static bool                      magnetSpawned = false;
    private static Dictionary<string, int>  gm;

    // zombie support
    public static float                     zombieCheckStamp = 0;
    /// <summary>
    /// True while the warning widget is active, so ShowZombieWarning does not start a second hide
    /// coroutine.
    /// </summary>
    public static bool                      zombieWarningShown = false;
    /// <summary>
    /// Toggled on every crowded check, so crowded checks alternate between warning and zombifying.
    /// </summary>
    public static bool                      zombiesWarned = false;

    /// <summary>
    /// Set in Initialize from coinRefData.zombieHelper; TickZombies and the warning methods
    /// dereference it without a null check.
    /// </summary>
    public static ZombieHelper              helper = null;
    // prize spawn zones
    private static int						lastPrizeDropZoneIndex = 0;
	private static float[] pdzMinX					= { -3.341257f, -3.341257f, -4.299432f };
	private static float[] pdzMaxX					= { -2.2795f, -2.2795f, -1.347226f };
	/// <summary>
	/// The two z positions that non-first-session prizes alternate between.
	/// </summary>
	private static float[] pdzZ					= { -0.02818966f, 2.26f };

	// internal controls
    private static GameObject               cachedCoinObject = null;
	
	// State controls
    public static void Initialize()
    {
		// Backdating by exactly the idle window puts the table just outside the active window, so
		// from the next frame TickSpawns skips its once-a-second checks until DropTapCoin
		// refreshes this stamp.
		lastDropStamp = Time.time - gSimulation.spawnIdleWindow;
		lastPrizeSpawnStamp = Time.time;

		// GameObject.Find returns null when no active object has that name, and the chained
		// GetComponent would then throw.
		if(coinRefData == null)
			coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();

        // Requires coinRefData.zombieHelper to carry a ZombieHelper component, or GetComponent
        // returns null and the zombie code fails later.
        helper = coinRefData.zombieHelper.GetComponent<ZombieHelper>();
        SetEventPrefab();
    }

    public static void SetEventPrefab()
    {
        if (coinRefData == null)
            coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();

        if (coinRefData != null)
        {
        }
    }

	public static void TickSpawns()
	{
		// Read once so all three queues and both gates compare against the same time.
		float now = Time.time;
		// tick the multi spawns
		if(multiSpawnBlitzQ.Count > 0)
		{
			// do we have a current?
			if(currentMultiSpawnBlitz == null)
				currentMultiSpawnBlitz = multiSpawnBlitzQ[0];

			// we have a valid spawn
			// tip it
			if((now - currentMultiSpawnBlitz.lastStamp) > 0.25f)
			{
				// After each interval above 0.25 s one small coin drops and count falls by one.
				// With count 3 the drops come on three separate intervals and a fourth interval
				// removes the entry, so consecutive blitz entries are spaced by one extra
				// interval.
				if(currentMultiSpawnBlitz.count > 0)
				{
					DropSpawn(coinRefData.coinSmall);
					--currentMultiSpawnBlitz.count;
					currentMultiSpawnBlitz.lastStamp = now;
				}
				else
				{
					// Clearing current before removing the head lets the next tick take the new
					// head; its lastStamp of 0 lets it fire on that tick.
					currentMultiSpawnBlitz = null;
					multiSpawnBlitzQ.RemoveAt(0);
				}
			}
		}

        // Prizes use a wider 0.3 s spacing; each prefab in the entry's list is placed directly,
        // skipping the prize box.
        if (multiSpawnPrizeQ.Count > 0)
        {
            // do we have a current?
            if (currentMultiSpawnPrize == null)
                currentMultiSpawnPrize = multiSpawnPrizeQ[0];

            // we have a valid spawn
            // tip it
            if ((now - currentMultiSpawnPrize.lastStamp) > 0.3f)
            {
                // index walks prizePrefabs one per interval; once it reaches Count the entry is
                // dropped on the next interval.
                if (currentMultiSpawnPrize.index < currentMultiSpawnPrize.prizePrefabs.Count)
                {
                    GameObject prefab = currentMultiSpawnPrize.prizePrefabs[currentMultiSpawnPrize.index];
                    ++currentMultiSpawnPrize.index;
                    cAudio.PlaySound(cAudio.Sound.prizeDrop);
                    currentMultiSpawnPrize.lastStamp = now;
                    DoPrizeSpawn(prefab, true);
                }
                else
                {
                    currentMultiSpawnPrize = null;
                    multiSpawnPrizeQ.RemoveAt(0);
                }
            }
        }

        

        // Same stepping as the prize queue, but each id drops a falling coin through DropSpawn at
        // 0.25 s spacing.
        if (multiSpawnSpecialQ.Count > 0)
        {
            if (currentMultiSpawnSpecial == null)
                currentMultiSpawnSpecial = multiSpawnSpecialQ[0];

            if ((now - currentMultiSpawnSpecial.lastStamp) > 0.25f)
            {
                if (currentMultiSpawnSpecial.index < currentMultiSpawnSpecial.coinIds.Count)
                {
                    int coinId = currentMultiSpawnSpecial.coinIds[currentMultiSpawnSpecial.index];
                    ++currentMultiSpawnSpecial.index;
                    currentMultiSpawnSpecial.lastStamp = now;
                    // must get prefab from id
                    DropSpawn(currentMultiSpawnSpecial.GetPrefab(coinId));
                }
                else
                {
                    currentMultiSpawnSpecial = null;
                    multiSpawnSpecialQ.RemoveAt(0);
                }
            }
        }

        // Rest of spawns only to '1 a second'
        if ((now - gSimulation.spawnSecondStamp) < 1)
			return;

        // A table with no tap drop within spawnIdleWindow gets no periodic checks. This gate runs
        // before the stamp below is written, so an idle table retries every frame instead of once
        // a second.
        if ((now - lastDropStamp) > gSimulation.spawnIdleWindow) {
            return;
        }

		// Advanced even when the UI check below fails, so a non-main-menu screen still uses up the
		// second.
		gSimulation.spawnSecondStamp = now;

		// The three checks only run on the main menu UI; the queues above run on any screen.
		if(cUI.activeId == cUI.UI.mainMenu)
        {
            TickSpecialCoins();
            TickSpinTokens();
            TickZombies();
        }
	}

    /// <summary>
    /// The id list is stored by reference, so later changes the caller makes to it show up while
    /// the entry drains.
    /// </summary>
    public static void MultiSpecialSpawn(List<int> pCoinIds)
    {
        mMultiSpawnSpecial item = new mMultiSpawnSpecial();
        item.index = 0;
        item.lastStamp = 0f;
        item.coinIds = pCoinIds;
        item.prefabs = coinRefData;
        multiSpawnSpecialQ.Add(item);
    }

    /// <summary>
    /// lastStamp 0 lets the first prize drop on the first tick that reaches this entry.
    /// </summary>
    public static void MultiPrizeSpawn(List<int> pPrizeIds)
    {
        mMultiSpawnPrize item = new mMultiSpawnPrize();
        item.index = 0;
        item.lastStamp = 0f;
        item.prefabs = coinRefData;
        item.loadPrefabs(pPrizeIds);
        multiSpawnPrizeQ.Add(item);
    }

    /// <summary>
    /// A count of 0 or less drops nothing; the entry is removed after one 0.25 s interval.
    /// </summary>
    public static void MultiBlitzSpawn(int count)
	{
		mMultiSpawnBlitz item = new mMultiSpawnBlitz();
		item.count = count;
		item.lastStamp = 0f;
		multiSpawnBlitzQ.Add(item);
	}

	
	/// <summary>
	/// Spawns the prize shown as next, boxed rather than placed directly, then rolls a new next
	/// prize. DecideNextRandomPrize comes last so the prize that was logged and spawned is the same
	/// one GetNextPrize returned.
	/// </summary>
	public static void SpawnPrize()
    {        
		mNextPrize nextPrize = cNextBarPrize.GetNextPrize();
        cAnalyticsInterface.PlayAreaPrize(nextPrize.prizeId, nextPrize.prizeColor);
		GameObject prizeGO = GetPrizePrefabObject(nextPrize.prizeId, nextPrize.prizeColor);
		
		DoPrizeSpawn(prizeGO, false);

        cNextBarPrize.DecideNextRandomPrize();
    }

    /// <summary>
    /// Ids 1 to 10 select a prize array and color indexes into it; any other id falls back to
    /// prizeOne. Example: prizeId 4, color 2 gives prizeFour[2]; prizeId 0, color 1 gives
    /// prizeOne[1]. A color outside the array's range throws.
    /// </summary>
    public static GameObject GetPrizePrefabObject(int prizeId, int color)
    {
        GameObject prefabObject = null;
        switch (prizeId)
        {
            case 1: prefabObject = coinRefData.prizeOne[color]; break;
            case 2: prefabObject = coinRefData.prizeTwo[color]; break;
            case 3: prefabObject = coinRefData.prizeThree[color]; break;
            case 4: prefabObject = coinRefData.prizeFour[color]; break;
            case 5: prefabObject = coinRefData.prizeFive[color]; break;
            case 6: prefabObject = coinRefData.prizeSix[color]; break;
            case 7: prefabObject = coinRefData.prizeSeven[color]; break;
            case 8: prefabObject = coinRefData.prizeEight[color]; break;
            case 9: prefabObject = coinRefData.prizeNine[color]; break;
            case 10: prefabObject = coinRefData.prizeTen[color]; break;
            default: prefabObject = coinRefData.prizeOne[color]; break;
        }
        return prefabObject;
    }

    public static void TickSpinTokens()
    {
        // spinTokenCount is raised by RegisterSpawn, so tokens from any path, including
        // SpawnWellcomeBackAward, count toward this cap.
        if (gSimulation.spinTokenCount >= gSimulation.maxSpinToken)
        {
            return;
        }
        float spinTokenSpawnProb = gEconomy.wheelSettings.spinTokenSpawnProb;
        
       
      
        // One roll per check; with a probability of 0.05 and checks once a second, a token appears
        // about every 20 seconds of active play.
        if (Random.value < spinTokenSpawnProb)
        {
            GameObject spawnCoin = TableSpawn(coinRefData.spinToken);
            cAudio.PlaySound(cAudio.Sound.specialAppear);
            Quaternion rotation = Quaternion.Euler(0, 0, 0);
            // Parenting the effect to the token makes it follow the token and lets Unity destroy
            // it with the token.
            GameObject spawnFX = (GameObject)Object.Instantiate(coinRefData.pfx_special_spawn, spawnCoin.transform.position, rotation);
            spawnFX.transform.parent = spawnCoin.transform;
        }
    }

    public static void TickSpecialCoins()
    {
        // tableSpecialCoinCount counts registrations whose tag passes isSpecialCoin.
        if (gSimulation.tableSpecialCoinCount >= gSimulation.maxSpecialCoinSpawn) {
            return;
        }

        // The player's level in special upgrade 4 selects the bonus row added to the base
        // probability below.
        int upgradeChipSpecialLevel = cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 4);
              
        // Example: a base of 0.10 plus an upgrade value1 of 0.05 gives 0.15, so a spawnRoll of
        // 0.12 spawns and 0.20 does not.
        float playerSpawnProb =  gEconomy.levels[cMasterPrefs.Instance.Level].specialSpawnProbability;

        string bonusDouble_levelKey = 4 + "_" + upgradeChipSpecialLevel;
        playerSpawnProb += gEconomy.upgradesSpecial[bonusDouble_levelKey].value1;

        float spawnRoll = Random.value;
        if (spawnRoll < playerSpawnProb)
        {        
            // The thresholds below are cumulative: each adds its own spawnRate to the previous
            // one. Only chips 1 and 9 read the player's upgrade level; the others always use their
            // level-1 row. Example: bonus 0.2 and XP 0.1 give thresholds 0.2 and 0.3, so a
            // typeRoll of 0.25 lands in the XP band.
            string levelBasedKey = GetLevelBasedKey(1);
            float percentSpawnBonus = gEconomy.upgradesChip[levelBasedKey].spawnRate;
        
            levelBasedKey =  2 + "_" + 1;
            float percentSpawnXP = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnBonus;

            levelBasedKey =  3 + "_" +1;            
            float percentSpawnMagnet = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnXP;

            levelBasedKey =  4 + "_" + 1;            
            float percentSpawnKarma = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnMagnet;

            levelBasedKey =  5 + "_" + 1;            
            float percentSpawnBlitz = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnKarma;

            levelBasedKey =  6 + "_" + 1;            
            float percentSpawnComet = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnBlitz;

            levelBasedKey =  7 + "_" +1;            
            float percentSpawnSidePortal = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnComet;

            levelBasedKey =  8 + "_" + 1;            
            float percentSpawnPrize = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnSidePortal;

            levelBasedKey = GetLevelBasedKey(9);
            float percentSpawnPremiumCoins = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnPrize;

            levelBasedKey =  10 +"_"+ 1;            
            float percentSpawnJoker = gEconomy.upgradesChip[levelBasedKey].spawnRate + percentSpawnPremiumCoins;
                        
            // specials coins
            float typeRoll = Random.value;
            GameObject typeCoin = null;
            // The first band whose cumulative threshold exceeds the roll wins; a roll at or above
            // the final total spawns nothing.
            if (typeRoll < percentSpawnBonus)
            {                
                typeCoin = MorphSpawn(coinRefData.coinTypeBonus);
            }
            else if (typeRoll < percentSpawnXP)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypeXP);
            }
            else if (typeRoll < percentSpawnMagnet)
            {
                typeCoin = null;
            }
            else if (typeRoll < percentSpawnKarma)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypeKarma);
            }
            else if (typeRoll < percentSpawnBlitz)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypeBlitz);
            }
            else if (typeRoll < percentSpawnComet)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypeComet);
            }
            else if (typeRoll < percentSpawnSidePortal)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypeSidePortal);
            }
            else if (typeRoll < percentSpawnPrize)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypePrize);
            }
            else if (typeRoll < percentSpawnPremiumCoins)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypePremium);
            }
            else if (typeRoll < percentSpawnJoker)
            {
                typeCoin = MorphSpawn(coinRefData.coinTypeJoker);
            }
            else typeCoin = null;

            // MorphSpawn gives null when no basic coin qualifies or the table is neither ocean nor
            // jungle; then no sound or effect plays.
            if (typeCoin == null)
            {
                return;
            }

            cAudio.PlaySound(cAudio.Sound.specialAppear);
            Quaternion rotation = Quaternion.Euler(0, 0, 0);

            GameObject spawnFX = (GameObject)Object.Instantiate(coinRefData.pfx_special_spawn, typeCoin.transform.position, rotation);
            spawnFX.transform.parent = typeCoin.transform;
            // The coin came from DoSpawn with removeAudio false, so its eCoinLand component is
            // removed here instead.
            Object.Destroy(typeCoin.GetComponent<eCoinLand>());
        }
        
    }

    /// <summary>
    /// Builds the "chipId_level" key for the upgradesChip table; chip 9 at upgrade level 3 gives
    /// "9_3".
    /// </summary>
    private static string GetLevelBasedKey(int chipId)
    {
        return chipId + "_" + cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, chipId); ;
    }

	public static void SpawnBonusCoin()
	{
		cAudio.PlaySound(cAudio.Sound.bonusSpawn);
		DropSpawn(coinRefData.coinTypeBonus);
	}

	/// <summary>
	/// Drops a coin from height dropSpawnY at a random point inside the drop box, with a downward
	/// start speed. Example: dropMinX -4, dropMaxX -2 and cx 0.25 give x = -3.5.
	/// </summary>
	public static void DropSpawn(GameObject prefab)
	{
		Vector3 position = new Vector3();
		position.y = gSimulation.dropSpawnY;
		
		// X/Z should be random.. adding to a zone
		float cz = Random.value;
		
		position.z = gSimulation.dropMinZ + (cz * (gSimulation.dropMaxZ - gSimulation.dropMinZ));
		
		float cx = Random.value;
		position.x = gSimulation.dropMinX + (cx * (gSimulation.dropMaxX - gSimulation.dropMinX));
		
		Quaternion rotation = Quaternion.Euler(0, 0, 0);
		GameObject spawn = (GameObject)Object.Instantiate(prefab, position, rotation);

        // The prefab must carry pCoinState and a Rigidbody, or GetComponent returns null and the
        // following lines throw.
        pCoinState item = spawn.GetComponent<pCoinState>();
        item.canPlaySound = true;

		spawn.GetComponent<Rigidbody>().velocity = new Vector3(0, -2f, 0);

		RegisterSpawn(prefab, spawn);
	}

    /// <summary>
    /// x and y are fixed. The first session always uses z 4.5; other sessions cycle z through
    /// pdzZ[0], pdzZ[1], pdzZ[0] and so on, with the index kept across calls.
    /// </summary>
    private static Vector3 GetPrizeDropPosition()
    {
		Vector3 position = new Vector3();
		position.x = -2.8f;
		position.y = 4.0f;
        if (cMasterPrefs.Instance.IsFirstSession)
        {
            position.z = firstSessionPrizePos;
        }
        else
        {
            position.z = pdzZ[lastPrizeDropZoneIndex];
            lastPrizeDropZoneIndex++;
            // Once the index passes maxPrizeDropZoneIndex (1) it wraps to 0, so only two zones are
            // ever used.
            if (lastPrizeDropZoneIndex > maxPrizeDropZoneIndex)
            {
                lastPrizeDropZoneIndex = 0;
            }
        }
        return position;
    }

    /// <summary>
    /// Random yaw in the range -30 to 30 degrees; pitch and roll stay 0.
    /// </summary>
    private static Vector3 GetPrizeDropRotation()
    {
        float yAngle = Random.Range(-30f, 30f);
        return new Vector3(0, yAngle, 0);
    }

	/// <summary>
	/// State shared between DoPrizeSpawn and AddPrize. Every DoPrizeSpawn overwrites it, so a boxed
	/// prize's later AddPrize uses whatever the most recent DoPrizeSpawn stored.
	/// </summary>
	private static GameObject currentPrize;
	private static Vector3 currentPrizePos;
	private static Vector3 currentPrizeRot;
	/// <summary>
	/// With placeDirectly true, the prize is placed at once. With false, only a PrizeBox is
	/// spawned, and the prefab and rotation are kept in currentPrize and currentPrizeRot for a
	/// later AddPrize call.
	/// </summary>
	public static GameObject DoPrizeSpawn(GameObject objPrefab, bool placeDirectly)
	{
        GameObject toReturn = null;
		currentPrize = objPrefab;
		// The position is taken even for boxed prizes, so each call advances the alternating drop
		// zone.
		currentPrizePos = GetPrizeDropPosition();

		// The event prize gets a random yaw; any other prefab keeps its own authored local Euler
		// angles.
		if(objPrefab == cEventsManager.GetEventGameObject())
		{
			// random y rotation
			currentPrizeRot = GetPrizeDropRotation();
		}
		else
		{
			currentPrizeRot = objPrefab.transform.localEulerAngles;
		}

		if (placeDirectly)
        {
			toReturn = AddPrize(currentPrizePos, true, null);
        }
        else
        {
			toReturn = ExecPrizeBoxSpawn(currentPrizePos, currentPrizeRot);
        }

        return toReturn;
	}
	
	
	
	/// <summary>
	/// The box is not passed to RegisterSpawn, so it is not in the table list and is not saved.
	/// </summary>
	public static GameObject ExecPrizeBoxSpawn(Vector3 pos, Vector3 rot)
	{
		Quaternion rotation = Quaternion.Euler(rot);
		GameObject spawn = (GameObject)Object.Instantiate(coinRefData.PrizeBox, pos, rotation);

		return spawn;
	}
	
	/// <summary>
	/// Three modes: direct mode uses currentPrize at pos as given. A null prefab uses
	/// currentPrize lowered to y 0.2. Otherwise the given prefab is used at pos. All three use
	/// currentPrizeRot, so DoPrizeSpawn must have run first.
	/// </summary>
	public static GameObject AddPrize(Vector3 pos, bool placeDirectly = false, GameObject prizePrefab = null)
    {
        // currentPrizeRot comes from the last DoPrizeSpawn in every mode, including when a
        // different prefab is passed in.
        Quaternion rotation = Quaternion.Euler(currentPrizeRot);
        GameObject newPrizeGameObject, prizePrefToSpawn;
        Vector3 position;
        if (placeDirectly)
        {
            prizePrefToSpawn = currentPrize;
            position = pos;
        }
        else if (prizePrefab == null)
        {
            prizePrefToSpawn = currentPrize;
            position = new Vector3(pos.x, 0.2f, pos.z);
        }
        else
        {
            prizePrefToSpawn = prizePrefab;
            position = pos;
        }
        newPrizeGameObject = (GameObject)Object.Instantiate(prizePrefToSpawn, position, rotation);

        //Container for instance of prize in scene. Indicator quest should be instantianted as child
        GameObject containerObject = null;

        // Event prizes never get a quest indicator.
        if (prizePrefToSpawn != cEventsManager.GetEventGameObject())
        {
            CreateQuestIndicatorIfQuestPrize(newPrizeGameObject);
        }

        containerObject = newPrizeGameObject.transform.gameObject;
        // For the event prize the Renderer is read from its first child, so that child must exist
        // and carry a Renderer; other prizes need a Renderer on the root.
        if (prizePrefToSpawn == cEventsManager.GetEventGameObject())
        {
            containerObject = newPrizeGameObject.transform.GetChild(0).gameObject;
        }

        // bounds.center.y + bounds.extents.y is the top of the renderer's box; center 1.0 with
        // extents 0.3 puts the effect at y 1.3.
        Vector3 fxpos = new Vector3(
                containerObject.transform.position.x,
                containerObject.GetComponent<Renderer>().bounds.center.y + containerObject.GetComponent<Renderer>().bounds.extents.y,
                containerObject.transform.position.z
            );

        GameObject newSpawnFX = (GameObject)Object.Instantiate(coinRefData.pfx_prizeSpawn, fxpos, rotation);
        newSpawnFX.transform.parent = newPrizeGameObject.transform;

        // Registered under the prefab, so the stored name is the prefab's name, the same key
        // GetPrefab resolves when saved items load.
        RegisterSpawn(prizePrefToSpawn, newPrizeGameObject);
        cAudio.PlaySound(cAudio.Sound.prizeDrop);
        return newPrizeGameObject;
    }

    /// <summary>
    /// Only prizes with a pOriginalPrizeState are checked. A prize that counts as important for the
    /// current table id gets an indicator loaded from Resources and bound to the prize's transform;
    /// the indicator is not parented here.
    /// </summary>
    private static void CreateQuestIndicatorIfQuestPrize(GameObject prizeGO)
    {
        pOriginalPrizeState state = prizeGO.GetComponent<pOriginalPrizeState>();
        if (state == null)
        {
            return;
        }
        
        bool isQuestPrize = cPrizeData.IsImportantPrize(cMasterPrefs.Instance.TableId, state.id, state.color);

        if (isQuestPrize)
        {
            GameObject questPrizeObject = Object.Instantiate(Resources.Load("QuestPrizeIndicatorPrefab")) as GameObject;            
			questPrizeObject.GetComponent<QuestPrizeIndicator>().Initialize(prizeGO.transform);
        }
    }

    /// <summary>
    /// Replaces a random qualifying "Basic" coin with coinPrefab at the same position. edgeSpawn
    /// limits candidates to z at or above edgeSpawnZ; otherwise magnetSpawn limits them to the box
    /// x -4 to -1.8, z 4.1 to 5.3. edgeSpawn wins when both are set.
    /// </summary>
    public static GameObject MorphSpawn(GameObject coinPrefab, bool edgeSpawn=false, bool magnetSpawn=false)
    {
        // Collects candidates for whichever table is active.
        List<mTableInstance> candidates = new List<mTableInstance>();
        List<mTableInstance> tableItems = null;

        // Only ocean and jungle tables have item lists; any other table has no coin to morph.
        if (cTable.IsOceanTable())
        {
            tableItems = gSimulation.tableItems_Ocean;
        }
        else if (cTable.IsJungleTable())
        {
            tableItems = gSimulation.tableItems_Jungle;
        }
        else
        {
            return null;
        }

        foreach (mTableInstance item in tableItems)
        {
            // Entries stay in the list after their object is destroyed; Unity's overloaded ==
            // reports destroyed objects as null, so this skips them.
            if (item.instance == null)
            {
                continue;
            }

            // avoid edge coins
            Vector3 pos = item.instance.transform.position;
            // Coins outside the x range or behind the minimum z are never morphed.
            if (pos.x < gSimulation.edgeSpawnMinX || pos.x > gSimulation.edgeSpawnMaxX || pos.z < gSimulation.edgeSpawnMinZ)
            {
                continue;
            }

            // No morphing prizes, specials or premium
            if (item.prefabName == "Basic")
            {
                if (edgeSpawn == true)
                {
                    // only the front 1/3 of the table is allowed
                    if (pos.z < gSimulation.edgeSpawnZ)
                    {
                        continue; // looping
                    }
                }
                else if (magnetSpawn == true)
                {
                    //left bottom corner
                    if (pos.x < -4 || pos.x > -1.8f || pos.z > 5.3f || pos.z < 4.1f)
                    {
                        continue; // looping
                    }
                }

                candidates.Add(item);
            }
        }

        if (candidates.Count == 0)
        {
            return null;
        }

        int morphIndex = Random.Range(0, candidates.Count);
        GameObject found = candidates[morphIndex].instance;
        Vector3 position = found.transform.position;

        // Unity's Destroy is deferred to the end of the frame and the list entry is not removed;
        // later loops drop it through the null check.
        Object.Destroy(found);

        // The new coin keeps the old position with zero rotation and keeps its eCoinLand
        // component.
        return DoSpawn(coinPrefab, position, Quaternion.Euler(0, 0, 0), false);
    }

    /// <summary>
    /// Spawns count spin tokens at random table spots; a count of 0 or less spawns none.
    /// maxSpinToken is not checked here, though each token still raises spinTokenCount.
    /// </summary>
    public static void SpawnWellcomeBackAward(int count)
    {
        for (int i = 0; i < count; i++)
        {
            TableSpawn(coinRefData.spinToken);
        }
    }

    /// <summary>
    /// Random point with x from -4.4 to -1.3 and z from -0.1 to 4.3 at height 1.2. Example: ran1
    /// 0.5 gives x = -2.85.
    /// </summary>
    public static GameObject TableSpawn(GameObject coinPrefab)
    {
        Vector3 position = new Vector3();
        position.y = 1.2f;
        
        float ran1 = Random.value;
        position.x = -4.4f + (ran1 * 3.1f);

        float ran2 = Random.value;
        position.z = -0.1f + (ran2 * 4.4f);

        Quaternion rotation = Quaternion.Euler(0, 0, 0);
        
        return DoSpawn(coinPrefab, position, rotation, false);
    }

    /// <summary>
    /// With removeAudio true the new instance loses its eCoinLand component before registration.
    /// </summary>
    public static GameObject DoSpawn(GameObject prefab, Vector3 pos, Quaternion rot, bool removeAudio = false)
    {
        GameObject spawn = (GameObject)Object.Instantiate(prefab, pos, rot);

        if (removeAudio)
        {
            eCoinLand eCoin = spawn.GetComponent<eCoinLand>();
            if (eCoin != null)
            {
                Object.Destroy(spawn.GetComponent<eCoinLand>());
            }
        }

        RegisterSpawn(prefab, spawn);

        return spawn;
    }

	/// <summary>
	/// Outside the ocean and jungle tables the item is not stored in any list, but the tag counters
	/// below still update. Name and tag are taken from the prefab, not the instance.
	/// </summary>
	public static void RegisterSpawn(GameObject prefab, GameObject instance)
	{
		mTableInstance item = new mTableInstance();
		item.prefabName = prefab.name;
		item.instance = instance;
		item.tag = prefab.tag;

		if(cTable.IsOceanTable())
		{
			gSimulation.tableItems_Ocean.Add(item);
		}
		else if(cTable.IsJungleTable())
		{
			gSimulation.tableItems_Jungle.Add (item);
		}
		// handle tracked items
		if(item.tag == "magnetCoin")
        {
            magnetSpawned = true;
        }
        else if (item.tag == "spinToken")
        {
            gSimulation.spinTokenCount++;
        }
        else if (isSpecialCoin(item.tag))
        {
            gSimulation.tableSpecialCoinCount++;
        }
    }
	
	/// <summary>
	/// Any table other than ocean or jungle has no saved list and loads nothing.
	/// </summary>
	public static void LoadSavedSpawns()
	{
		List<mTableItemState> tableItemsList = null;

		if(cTable.IsOceanTable())
		{
			tableItemsList = cMasterPrefs.Instance.OceanTableItems;
		}
		else if(cTable.IsJungleTable())
		{
			tableItemsList = cMasterPrefs.Instance.JungleTableItems;
		}

		if(tableItemsList != null)
		{
			LoadSpawnsOnTable(tableItemsList);
            cAudio.UpdateMusic();
        }
    }

    /// <summary>
    /// A single inactive clone of the small coin, parked at (100, 100, 100), is used as the
    /// template for basic coins. Clones of an inactive object start inactive, so each caller
    /// activates its copy.
    /// </summary>
    public static GameObject GetCacheCoinGO()
    {
        if (cachedCoinObject == null)
        {
            cachedCoinObject = Object.Instantiate<GameObject>(coinRefData.coinSmall);
            cachedCoinObject.transform.position = Vector3.one * 100f;
            cachedCoinObject.SetActive(false);
        }

        return cachedCoinObject;
    }

    private static void LoadSpawnsOnTable(List<mTableItemState> tableItemsList)
	{
        GameObject go;
		foreach(mTableItemState item in tableItemsList)
		{
			// Names that GetPrefab cannot resolve are skipped without creating anything.
			go = GetPrefab(item.prefabName);

			if(go == null)
			{
				continue;
			}
            GameObject instance;
            // Basic coins are cloned from the cached template, but registration below uses go (the
            // coinSmall prefab), so the stored name and tag come from the prefab.
            if (item.prefabName == "Basic")
            {
                instance = (GameObject)Object.Instantiate(GetCacheCoinGO(), item.GetPosition(), item.GetRotation());
                instance.SetActive(true);
            }
            else
            {
                instance = (GameObject)Object.Instantiate(go, item.GetPosition(), item.GetRotation());
            }
			
			
			// remove audio toggle script
			eCoinLand eCoin = instance.GetComponent<eCoinLand>();
			
			// Restored items lose their eCoinLand component.
			if(eCoin != null)
			{
				Object.Destroy(instance.GetComponent<eCoinLand>());
			}

			// The instance is created either way; only its registration and the event particles
			// depend on the event still being valid.
			if(go.name == cEventsManager.GetCurrentEventPrizeName())
			{
				// check if event still valid..
				if (cEventsManager.IsEventValid())
				{
					RegisterSpawn(go, instance);
					cEventsManager.ShowEventParticlesInScene();
				}
			}
			else
			{
				RegisterSpawn(go, instance);
			}
		}
	}
	
	// In game spawn (button)
	public static void DropTapCoin(Vector3 dropPoint)
	{
		// The 22.5 degree yaw matches the layout used by SpawnDefaultTable.
		Quaternion rotation = Quaternion.Euler(0, 22.5f, 0);
		GameObject spawn = (GameObject)Object.Instantiate(GetCacheCoinGO(), dropPoint, rotation);
        spawn.SetActive(true);

		// play sound
		pCoinState item = spawn.GetComponent<pCoinState>();
		item.canPlaySound = true;

        spawn.GetComponent<Rigidbody>().velocity = new Vector3(0, gSimulation.dropVelcotityY, 0);

		// The clone comes from the cached template, so it is registered under the coinSmall prefab
		// it was copied from.
		RegisterSpawn(coinRefData.coinSmall, spawn);

		cBanker.DoTapCoinDropCalculations();
		// Refreshes the idle window that gates the periodic spawn checks in TickSpawns.
		lastDropStamp = Time.time;
	}
	
	/// <summary>
	/// Lays out 50 small coins: six rows of six, then rows of 5, 5 and 4. Rows step 0.7 toward -z
	/// from z 5.5 and columns step 0.7 toward -x, all with removeAudio true.
	/// </summary>
	public static void SpawnDefaultTable()
	{
        if (coinRefData == null)
            coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();

        Quaternion rotation = Quaternion.Euler(0, 22.5f, 0);
		float yval = -0.6859702f;

		float xorig = -1.1f;
		float zorig = 5.5f;
		float inc = 0.7f;

		float x = xorig;
		float z = zorig;

		GameObject prefab = coinRefData.coinSmall;

		for(int i = 0; i < 6; ++i)
		{
			for(int j = 0; j < 6; ++j)
			{
				Vector3 position = new Vector3(x, yval, z);
				DoSpawn(prefab, position, rotation, true);
				x = x - inc;
			}
		
			z = z - inc;
			x = xorig;
		}

		// After the 6×6 block z is 5.5 - 6×0.7 = 1.3 and x is back at -1.1; this row starts half a
		// step over at -1.45.
		x = x - (inc * 0.5f);
		for(int i = 0; i < 5; ++i)
		{
			Vector3 position = new Vector3(x, yval, z);
			DoSpawn(prefab, position, rotation, true);
			x = x - inc;
		}

		z = z - inc;
		x = xorig - (inc * 0.5f);
		for(int i = 0; i < 5; ++i)
		{
			Vector3 position = new Vector3(x, yval, z);
			DoSpawn(prefab, position, rotation, true);
			x = x - inc;
		}

		z = z - inc;
		// The last row starts a full step in at -1.8 and sits at z -0.1.
		x = xorig - inc;
		for(int i = 0; i < 4; ++i)
		{
			Vector3 position = new Vector3(x, yval, z);
			DoSpawn(prefab, position, rotation, true);
			x = x - inc;
		}
	}

	/// <summary>
	/// Accepts three name schemes: coin type names, "&lt;n&gt;_&lt;name&gt;_&lt;a|b|c&gt;" and
	/// "Prize_&lt;n&gt;_&lt;color&gt;"; the last two map to color slots 0, 1 and 2 of the same
	/// prize arrays. Unknown names give null.
	/// </summary>
	public static GameObject GetPrefab(string prefabName)
	{
        if (coinRefData == null)
	        coinRefData = GameObject.Find("InactiveReferences").GetComponent<pInactiveReferences>();

        GameObject item = null;
		switch(prefabName)
		{
		case "Basic" : item = coinRefData.coinSmall;	break;
		case "Bonus" : item = coinRefData.coinTypeBonus;	break;
		case "XP" : item = coinRefData.coinTypeXP;	break;
		case "Magnet" : item = coinRefData.coinTypeMagnet;	break;
		case "Karma" : item = coinRefData.coinTypeKarma;	break;
		case "Blitz" : item = coinRefData.coinTypeBlitz;	break;
		case "Comet" : item = coinRefData.coinTypeComet;	break;
		case "Portal" : item = coinRefData.coinTypeSidePortal;	break;
		case "Prize" : item = coinRefData.coinTypePrize;	break;
		case "Premium" : item = coinRefData.coinTypePremium;	break;
		case "Jester" : item = coinRefData.coinTypeJoker;	break;
        case "Burnt": item = coinRefData.coinTypeBurnt; break;
        case "SpinToken" : item = coinRefData.spinToken; break;
        case "1_candy_a" : item = coinRefData.prizeOne[0];	break;
        case "2_puppy_a" : item = coinRefData.prizeTwo[0];	break;
		case "3_boomBox_a" : item = coinRefData.prizeThree[0];	break;
		case "4_chocolates_a" : item = coinRefData.prizeFour[0];	break;
		case "5_penguin_a" : item = coinRefData.prizeFive[0];	break;
		case "6_clock_a" : item = coinRefData.prizeSix[0];	break;
		case "7_panda_a" : item = coinRefData.prizeSeven[0];	break;
		case "8_car_a" : item = coinRefData.prizeEight[0];	break;
		case "9_monkey_a" : item = coinRefData.prizeNine[0];	break;
		case "10_jester_a" : item = coinRefData.prizeTen[0];	break;
			
            //color_b
        case "1_candy_b" : item = coinRefData.prizeOne[1];	break;
        case "2_puppy_b" : item = coinRefData.prizeTwo[1];	break;
        case "3_boomBox_b" : item = coinRefData.prizeThree[1];	break;
		case "4_chocolates_b" : item = coinRefData.prizeFour[1];	break;
		case "5_penguin_b" : item = coinRefData.prizeFive[1];	break;
		case "6_clock_b" : item = coinRefData.prizeSix[1];	break;
		case "7_panda_b" : item = coinRefData.prizeSeven[1];	break;
		case "8_car_b" : item = coinRefData.prizeEight[1];	break;
		case "9_monkey_b" : item = coinRefData.prizeNine[1];	break;
		case "10_jester_b" : item = coinRefData.prizeTen[1];	break;

            //color_c
        case "1_candy_c" : item = coinRefData.prizeOne[2];	break;
        case "2_puppy_c" : item = coinRefData.prizeTwo[2];	break;
        case "3_boomBox_c" : item = coinRefData.prizeThree[2];	break;
		case "4_chocolates_c" : item = coinRefData.prizeFour[2];	break;
		case "5_penguin_c" : item = coinRefData.prizeFive[2];	break;
		case "6_clock_c" : item = coinRefData.prizeSix[2];	break;
		case "7_panda_c" : item = coinRefData.prizeSeven[2];	break;
		case "8_car_c" : item = coinRefData.prizeEight[2];	break;
		case "9_monkey_c" : item = coinRefData.prizeNine[2];	break;
		case "10_jester_c" : item = coinRefData.prizeTen[2];	break;

            //Support for Prize_Name_Color
        case "Prize_1_0": item = coinRefData.prizeOne[0]; break;
        case "Prize_2_0": item = coinRefData.prizeTwo[0]; break;
        case "Prize_3_0": item = coinRefData.prizeThree[0]; break;
        case "Prize_4_0": item = coinRefData.prizeFour[0]; break;
        case "Prize_5_0": item = coinRefData.prizeFive[0]; break;
        case "Prize_6_0": item = coinRefData.prizeSix[0]; break;
        case "Prize_7_0": item = coinRefData.prizeSeven[0]; break;
        case "Prize_8_0": item = coinRefData.prizeEight[0]; break;
        case "Prize_9_0": item = coinRefData.prizeNine[0]; break;
        case "Prize_10_0": item = coinRefData.prizeTen[0]; break;

            //color_b
        case "Prize_1_1": item = coinRefData.prizeOne[1]; break;
        case "Prize_2_1": item = coinRefData.prizeTwo[1]; break;
        case "Prize_3_1": item = coinRefData.prizeThree[1]; break;
        case "Prize_4_1": item = coinRefData.prizeFour[1]; break;
        case "Prize_5_1": item = coinRefData.prizeFive[1]; break;
        case "Prize_6_1": item = coinRefData.prizeSix[1]; break;
        case "Prize_7_1": item = coinRefData.prizeSeven[1]; break;
        case "Prize_8_1": item = coinRefData.prizeEight[1]; break;
        case "Prize_9_1": item = coinRefData.prizeNine[1]; break;
        case "Prize_10_1": item = coinRefData.prizeTen[1]; break;

            //color_c
        case "Prize_1_2": item = coinRefData.prizeOne[2]; break;
        case "Prize_2_2": item = coinRefData.prizeTwo[2]; break;
        case "Prize_3_2": item = coinRefData.prizeThree[2]; break;
        case "Prize_4_2": item = coinRefData.prizeFour[2]; break;
        case "Prize_5_2": item = coinRefData.prizeFive[2]; break;
        case "Prize_6_2": item = coinRefData.prizeSix[2]; break;
        case "Prize_7_2": item = coinRefData.prizeSeven[2]; break;
        case "Prize_8_2": item = coinRefData.prizeEight[2]; break;
        case "Prize_9_2": item = coinRefData.prizeNine[2]; break;
        case "Prize_10_2": item = coinRefData.prizeTen[2]; break;
			
		case "potion" : item = coinRefData.potion; break;
		case "coins_25" : item = coinRefData.coin25; break;

		case "Trophy": {
			item = coinRefData.prizeTrophy; break;
		}

		default : break;
		}
		
		// Special case for sand box
		if(prefabName == cEventsManager.GetCurrentEventPrizeName())
		{
			// Checked after the switch, so the current event prize name overrides any match above.
			item = cEventsManager.GetEventGameObject();
		}
		
		return item;
	}
	
	// Tutorial spawn (because we need to control it)
	public static void TutorialSpecialSpawn(GameObject prefab, Vector3 position, Vector3 rotation)
	{
		// Goes through DoSpawn, so the coin keeps eCoinLand and is registered like any other
		// spawn.
		GameObject spawn = DoSpawn(prefab, position, Quaternion.Euler(rotation));
		GameObject particle = (GameObject)Object.Instantiate(coinRefData.pfx_special_spawn, 
			spawn.transform.position, Quaternion.Euler(0,0,0));
		particle.transform.parent = spawn.transform;
        cAudio.PlaySound(cAudio.Sound.specialAppear);
    }
    
	
	public static void MagnetSpawn()
	{
    }

	/// <summary>
	/// Eight tags count as special; "magnetCoin" and "spinToken" are not among them.
	/// </summary>
	public static bool isSpecialCoin(string tag)
	{
		return tag == "premiumCoin" || tag == "xpCoin" || tag == "karmaCoin"||
				tag == "prizeCoin" || tag == "blitzCoin" || tag == "jokerCoin" ||
				tag == "portalCoin" || tag == "cometCoin";
	}

    #region ZOMBIE

    /// <summary>
    /// Runs only from TickSpawns' once-a-second path, so checks are at least one second and at
    /// least zombieCheckInterval apart.
    /// </summary>
    public static void TickZombies()
    {
		// only run the check every interval
		if((Time.time - zombieCheckStamp) < gSimulation.zombieCheckInterval)
			return;
		
		zombieCheckStamp = Time.time;		
				
		// Any table other than ocean reads the jungle list.
		List<mTableInstance> smalls = new List<mTableInstance>();
		int totalTableCount = 0;
		
		
		// cache all the smalls of the table that is played
		foreach(mTableInstance item in cTable.IsOceanTable() ? gSimulation.tableItems_Ocean : gSimulation.tableItems_Jungle)
		{
			if(item.instance != null)
			{
				if(item.tag == "smallCoin") {
					smalls.Add(item);
				}

				// The trigger compares against every live item, not just small coins.
				totalTableCount++;
			}
		}
		
		// exit - have we really got the magic amount of total coins?
		if(totalTableCount < gSimulation.zombieTrigger)
		{
			// Dropping below the trigger resets the cycle, so the next crowded check warns again.
			zombiesWarned = false;
			return;
		}
		
		// the first crowded check warns; the zombies pass at the next one that still finds it crowded
		zombiesWarned = !zombiesWarned;
		// Consecutive crowded checks go warn, zombify, warn, zombify; the warning always comes one
		// interval before the coins are removed.
		if(zombiesWarned)
		{
			ShowZombieWarning();
			return;
		}
		
		
		// Keeps zombieLeaveCoins small coins: 40 smalls with 30 to leave gives 10. When nothing is
		// left to take, the flag is already false, so the next crowded check warns again.
		int zombieAmount = smalls.Count - gSimulation.zombieLeaveCoins;		
		
		if(zombieAmount <= 0)
		{
			return;	
		}
		
		// get the spawns
		List<GameObject> zombies = new List<GameObject>();
		
		// Each pick is removed from smalls, so no coin is chosen twice.
		for(int i = 0; i < zombieAmount; ++i)
		{
			// pick and get
			int next = Random.Range(0, smalls.Count);
			zombies.Add(smalls[next].instance);
			
			smalls.RemoveAt(next);
		}
		
		// zombie time
		helper.Zombify(zombies);
		// Hides the warning at once; the pending coroutine's later hide then does nothing because
		// the flag is already false.
		HideZombieWarning();
	}
    
    /// <summary>
    /// The coroutine runs on cHud.refs, since a static class cannot host one; the flag stops a
    /// second coroutine while the warning is up.
    /// </summary>
    public static void ShowZombieWarning()
    {
        if (!zombieWarningShown)
        {
            zombieWarningShown = true;
            NGUITools.SetActiveSelf(helper.zombieWarning, true);
            cHud.refs.StartCoroutine(waitAndHideZombieWarning());
        }
	}
	
	private static void HideZombieWarning()
	{
		if(zombieWarningShown)
		{
			zombieWarningShown = false;
			NGUITools.SetActiveSelf(helper.zombieWarning, false);
		}
	}

    private static IEnumerator waitAndHideZombieWarning()
    {
        // The warning stays visible for 3 seconds unless a zombify hides it sooner.
        yield return new WaitForSeconds(3f);
        HideZombieWarning();
    }

    /// <summary>
    /// Passing the event object makes DoPrizeSpawn give it a random yaw, and placeDirectly true
    /// skips the prize box.
    /// </summary>
    public static void SpawnEventReward() {
        cEventsManager.ShowEventParticlesInScene();
        cAudio.UpdateMusic();
        DoPrizeSpawn(cEventsManager.GetEventGameObject(), true);
    }
    #endregion

    /// <summary>
    /// Drops one trophy like DropSpawn but with z shifted +0.7 and x shifted -0.5, with no start
    /// velocity or sound. Example: dropMinX -4, dropMaxX -2 and cx 0 give x = -4.5.
    /// </summary>
    public static void SpawnTrophies()
    {
        GameObject prefab = coinRefData.prizeTrophy;

        Vector3 position = new Vector3();
        position.y = gSimulation.dropSpawnY;

        // X/Z should be random.. adding to a zone
        float cz = Random.value;

        position.z = gSimulation.dropMinZ + 0.7f + (cz * (gSimulation.dropMaxZ - gSimulation.dropMinZ));

        float cx = Random.value;
        position.x = gSimulation.dropMinX + (-0.5f) + (cx * (gSimulation.dropMaxX - gSimulation.dropMinX));

        Quaternion rotation = Quaternion.Euler(0, 0, 0);
        GameObject spawn = (GameObject)Object.Instantiate(prefab, position, rotation);        

        RegisterSpawn(prefab, spawn);
    }
}

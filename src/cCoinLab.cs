/*
 * Runs a three-tab upgrade lab screen (Chip, Karma, Special) whose tabs are lists of slot cells
 * held in the shared refs component. SetTabToOpen may preset the tab and scroll offset before
 * OnOpen. OnOpen finds refs, forces that tab to draw through SetTab, which picks the cells and
 * calls LoadSlots to fill each cell from upgrade level, state and recipe prize counts. Tick,
 * throttled to once a second, lets TickSlots count down research on the current tab and finish it.
 * Dialogs zero the camera event masks and are restored on close. OnClose clears refs and resets
 * navigation for the next open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class cCoinLab
{
	/// <summary>
	/// Level at which a cell shows its maxed-out marker and all recipe checks, and at which
	/// DoUpgrade stops; LoadSlots also turns on levelStars[0] through levelStars[level-1].
	/// </summary>
	private const int MaxUpgradeLevel = 10;

	/// <summary>
	/// Set by OnOpen and nulled by OnClose; most methods here use it without a null test, so they
	/// must run only while the lab is open, while RefreshBucks, GetSlotCellsForTab and
	/// IsLabSceneAndRefrencesSet test it first.
	/// </summary>
	public static pUICoinLabReferences refs;
	/// <summary>
	/// Time.time of the last TickSlots run; starting at 0, the first run happens once Time.time
	/// reaches one second.
	/// </summary>
	private static float coinTickStamp;
	/// <summary>
	/// Selects which upgrade type TickSlots, StartResearch and DoUpgrade work on, and which cell
	/// list they index; OnClose puts it back to Chip.
	/// </summary>
	private static UpgradeType currentTab = UpgradeType.Chip;
	/// <summary>
	/// Filled only on the Chip tab, mapping an upgrade id to its remaining research seconds from
	/// the latest tick; emptied on each OnOpen.
	/// </summary>
	public static Dictionary<int, double> secondsLeftInUpgrade = new Dictionary<int, double>();
	/// <summary>
	/// Camera y position that UpdateCameraPosition applies once and then zeroes, so a value set
	/// here lasts for one tab switch.
	/// </summary>
	public static float dragCameraOffset = 1200f;
	/// <summary>
	/// False after SetTabToOpen, which stops OnOpen from zeroing the preset offset on the jungle
	/// table; OnClose sets it back to true.
	/// </summary>
	public static bool isNormalNavigation = true;
	/// <summary>
	/// True from the end of OnOpen until OnClose; TickSlots touches cell widgets only while this is
	/// set and the lab is the active UI.
	/// </summary>
	public static bool uiInitialized = false;
	/// <summary>
	/// Dialog objects shown through Activate or ActivateWithTween, so HideDialog knows what to turn
	/// off; OnClose clears the list without hiding them.
	/// </summary>
	public static List<GameObject> activeDialogElements = new List<GameObject>();
	/// <summary>
	/// Static and never reset in this class, so the achievement check in OnOpen runs on the first
	/// open only.
	/// </summary>
	private static bool achievementsCheckedPerSession = false;

	/// <summary>
	/// Presets the tab and the scroll offset OnOpen will use, turning the upgrade id into a cell
	/// index at 248 units per cell. Chip id 4 becomes cell 3 and offset -744, Karma id 7 becomes
	/// cell 2 and offset -496. The Special tab leaves the offset alone, and SetTab zeroes it for
	/// that tab anyway.
	/// </summary>
	public static void SetTabToOpen(UpgradeType tab_, int id)
	{
		isNormalNavigation = false;
		currentTab = tab_;
		if (currentTab != UpgradeType.Special)
		{
			// Karma ids start at 5, so id 5 is cell 0 and id 6 is cell 1 (6 - 5).
			if (currentTab == UpgradeType.Karma)
			{
				if (id == 5)
				{
					id = 0;
				}
				else
				{
					id -= 5;
				}
			}
			// Chip ids above 2 sit one cell higher, so id 3 maps to cell 2 and id 10 to cell 9.
			if (currentTab == UpgradeType.Chip && id > 2)
			{
				id--;
			}
			// The offset is negative, so a higher cell moves the camera further down.
			dragCameraOffset = 0 - 248 * id;
		}
	}

	public static void OnOpen(GameObject sceneGroup)
	{
		// Old countdowns are dropped so only ticks from this session fill the map.
		secondsLeftInUpgrade.Clear();
		// Find returns null when no child has this name, and the GetComponent call on it then
		// throws, so the scene group must contain that child.
		refs = sceneGroup.transform.Find("UICoinLabReferences").GetComponent<pUICoinLabReferences>();
		// On a normal open of the Chip tab on the jungle table the list starts at the top instead
		// of at the default offset.
		if (isNormalNavigation && currentTab == UpgradeType.Chip && cTable.IsJungleTable())
		{
			dragCameraOffset = 0f;
		}
		// Forced because currentTab may already equal the tab, and without the flag SetTab would
		// return without drawing anything.
		SetTab(currentTab, true);
		// Set after SetTab so TickSlots does not index cells before they have been loaded.
		uiInitialized = true;
		refs.scrollDetector.enabled = true;
		cUI.openingUI = false;
		Resources.UnloadUnusedAssets();
		if (!achievementsCheckedPerSession)
		{
			cLeaderboards.ValidateUpgradeChipsAchievement();
			achievementsCheckedPerSession = true;
		}
		setKarmaTextandLabels();
		cLoadingView.Hide();
		// The dollar balance goes to analytics as a string.
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
		analyticsData.Add("Dollars", cMasterPrefs.Instance.Dollars.ToString());
		cAnalyticsInterface.UIOpen("Upgrade UI Open", analyticsData);
	}

	public static void OnClose()
	{
		// Clearing refs makes RefreshBucks and the glow updates do nothing until the next OnOpen.
		refs = null;
		uiInitialized = false;
		// Resets navigation so an open without SetTabToOpen shows the Chip tab; dragCameraOffset
		// was already zeroed by UpdateCameraPosition.
		currentTab = UpgradeType.Chip;
		isNormalNavigation = true;
		activeDialogElements.Clear();
	}

	/// <summary>
	/// Swaps the picture and caption of karma cells 7 to 9 for their super forms once quest cards
	/// 41, 51 and 61 are revealed; nothing here changes them back.
	/// </summary>
	private static void setKarmaTextandLabels()
	{
		if (cQuestData.IsQuestCardRevealed(41))
		{
			refs.karmaSprite_7.spriteName = "karma_super_magic_pharaoh";
			refs.karmaLabel_7.text = "Super Attack";
		}
		if (cQuestData.IsQuestCardRevealed(51))
		{
			refs.karmaSprite_8.spriteName = "karma_super_mega_dozer";
			refs.karmaLabel_8.text = "Super Dozer";
		}
		if (cQuestData.IsQuestCardRevealed(61))
		{
			refs.karmaSprite_9.spriteName = "karma_super_dozer_wall";
			refs.karmaLabel_9.text = "Super Shields";
		}
	}

	/// <summary>
	/// Does nothing while the lab is closed because refs is null then.
	/// </summary>
	public static void RefreshBucks()
	{
		if (refs != null)
		{
			refs.dollars.text = cMasterPrefs.Instance.Dollars.ToString();
		}
	}

	/// <summary>
	/// Rebuilds every cell of one tab. HideDynamic first turns each cell's changing widgets off,
	/// then this turns on the level stars, the three prize indicators and the action widgets that
	/// match the upgrade's state. Cells map in order to ids 1, 2, 3 and so on, except that Special
	/// skips id 3. Karma names are looked up by a zero-based index, while level and recipe use the
	/// one-based id.
	/// </summary>
	public static void LoadSlots(UpgradeType type)
	{
		refs.dollars.text = cMasterPrefs.Instance.Dollars.ToString();
		List<GameObject> slots;
		if (type == UpgradeType.Chip)
		{
			// The ready glow is refreshed before the cell contents.
			UpdateCoinCellsBgNeon();
			slots = refs.coin_slot_set;
		}
		else if (type == UpgradeType.Karma)
		{
			UpdateKarmaCellsBgNeon();
			slots = refs.karma_slot_set;
		}
		else
		{
			UpdateSpecialsCellsBgNeon();
			slots = refs.special_slot_set;
		}

		// Counts the upgrade id of the current cell, starting at 1 and going up by one per cell.
		int upgradeId = 1;
		int karmaIndex = 0;
		foreach (GameObject slot in slots)
		{
			pSlotReferences slotRefs = slot.GetComponent<pSlotReferences>();
			HideDynamic(slotRefs);
			if (type == UpgradeType.Karma)
			{
				slotRefs.lblName.text = cData.GetNameStringForId(karmaIndex, UpgradeType.Karma);
				karmaIndex++;
			}
			else if (type == UpgradeType.Special && upgradeId == 3)
			{
				upgradeId++;
			}

			int level = cUpgradesData.GetUpgradeLevel(type, upgradeId);
			slotRefs.lblLevel.text = "Level " + level.ToString();
			for (int star = 0; star < level; star++)
			{
				NGUITools.SetActive(slotRefs.levelStars[star], true);
			}

			// Prizes are always counted in set 1, and each recipe position uses its own color
			// index, 0, 1 or 2, the same as in PlayerHasItems.
			int prizeSet = 1;
			mRecipe recipe = cData.GetRecipeForUpgrade(type, upgradeId, level);
			int prize1Owned = cPrizeData.GetCountForPrizeWithColor(prizeSet, recipe.prize1, 0);
			int prize2Owned = cPrizeData.GetCountForPrizeWithColor(prizeSet, recipe.prize2, 1);
			int prize3Owned = cPrizeData.GetCountForPrizeWithColor(prizeSet, recipe.prize3, 2);
			int state = cUpgradesData.GetUpgradeState(type, upgradeId);
			// A maxed or researching upgrade shows every prize as met, since StartResearch
			// consumes the recipe before research starts.
			bool noPrizesNeeded = level == MaxUpgradeLevel || state == (int)SlotState.researching;

			// A recipe count of 0 is always met, so that prize shows a check.
			if (prize1Owned >= recipe.prize1Count || noPrizesNeeded)
			{
				NGUITools.SetActive(slotRefs.checks[0], true);
				NGUITools.SetActive(slotRefs.lblCount1.gameObject, false);
			}
			else
			{
				// Shows owned against needed, for example "2/5" when two of five are held.
				slotRefs.lblCount1.text = prize1Owned + "/" + recipe.prize1Count;
				NGUITools.SetActive(slotRefs.lblCount1.gameObject, true);
			}

			if (prize2Owned >= recipe.prize2Count || noPrizesNeeded)
			{
				NGUITools.SetActive(slotRefs.checks[1], true);
				NGUITools.SetActive(slotRefs.lblCount2.gameObject, false);
			}
			else
			{
				slotRefs.lblCount2.text = prize2Owned + "/" + recipe.prize2Count;
				NGUITools.SetActive(slotRefs.lblCount2.gameObject, true);
			}

			if (prize3Owned >= recipe.prize3Count || noPrizesNeeded)
			{
				NGUITools.SetActive(slotRefs.checks[2], true);
				NGUITools.SetActive(slotRefs.lblCount3.gameObject, false);
			}
			else
			{
				slotRefs.lblCount3.text = prize3Owned + "/" + recipe.prize3Count;
				NGUITools.SetActive(slotRefs.lblCount3.gameObject, true);
			}

			// The maximum level takes priority over state. Any state other than none or
			// researching shows no action widget beyond what HideDynamic reset.
			if (level == MaxUpgradeLevel)
			{
				NGUITools.SetActive(slotRefs.maxedOut, true);
			}
			else if (state == (int)SlotState.none)
			{
				NGUITools.SetActive(slotRefs.btnResearch, true);
				NGUITools.SetActive(slotRefs.btnInstant, true);
				NGUITools.SetActive(slotRefs.lblInstantCost.gameObject, true);
				// Cost rows are indexed by the level being worked toward, so a level 4 upgrade
				// reads row 5.
				slotRefs.lblInstantCost.text = gEconomy.researchSpeedups[level + 1].instantCost.ToString();
			}
			else if (state == (int)SlotState.researching)
			{
				NGUITools.SetActive(slotRefs.fillBar, true);
				NGUITools.SetActive(slotRefs.fillBarCover, true);
				NGUITools.SetActive(slotRefs.btnSpeedUp, true);
				NGUITools.SetActive(slotRefs.lblTime.gameObject, true);
				NGUITools.SetActive(slotRefs.btnSpeedUp, true);
				NGUITools.SetActive(slotRefs.lblSpeedUpCost.gameObject, true);
				// The speed-up price comes from the dollars field of the next level's row, which
				// DoUpgrade also charges for a speed-up.
				slotRefs.lblSpeedUpCost.text = gEconomy.researchSpeedups[level + 1].dollars.ToString();
			}
			upgradeId++;
		}
		// Run after the loop so the karma overrides are applied after the names have been written.
		setKarmaTextandLabels();
	}

	/// <summary>
	/// Sets the research, instant and speed-up button sprites for the current table. The ocean
	/// table returns and keeps its sprites. The jungle table gets the "j." sprites, and any other
	/// table id gets empty sprite names.
	/// </summary>
	private static void UpdateBtnTextures(pSlotReferences slotRefs)
	{
		string researchSprite = string.Empty;
		string instantSprite = string.Empty;
		string speedUpSprite = string.Empty;
		switch (cMasterPrefs.Instance.TableId)
		{
		case gConstants.cOceanTableId:
			return;
		case gConstants.cJungleTableId:
			researchSprite = "j.upgrade_btn";
			instantSprite = "j.instant_upgrade_btn";
			speedUpSprite = "j.speedup_btn";
			break;
		}
		UISprite sprite = slotRefs.btnResearch.GetComponentInChildren<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = researchSprite;
		}
		sprite = slotRefs.btnInstant.GetComponentInChildren<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = instantSprite;
		}
		sprite = slotRefs.btnSpeedUp.GetComponentInChildren<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = speedUpSprite;
		}
	}

	/// <summary>
	/// Applies the table's fill-bar animation prefix and cover sprite in the same way as
	/// UpdateBtnTextures: ocean returns, jungle gets the "j." names, and other ids get empty
	/// strings.
	/// </summary>
	private static void UpdateFillBarTextures(pSlotReferences slotRefs)
	{
		string animationPrefix = string.Empty;
		string coverSprite = string.Empty;
		switch (cMasterPrefs.Instance.TableId)
		{
		case gConstants.cOceanTableId:
			return;
		case gConstants.cJungleTableId:
			animationPrefix = "j.anim_";
			coverSprite = "j.upgrading_bar";
			break;
		}
		UISpriteAnimation animation = slotRefs.fillBar.GetComponent<UISpriteAnimation>();
		if (animation != null)
		{
			animation.namePrefix = animationPrefix;
		}
		UISprite cover = slotRefs.fillBarCover.GetComponent<UISprite>();
		if (cover != null)
		{
			cover.spriteName = coverSprite;
		}
	}

	/// <summary>
	/// Runs TickSlots at most once a second. With the stamp at 10.0, a call at 10.6 returns early
	/// and a call at 11.0 runs and moves the stamp to 11.0.
	/// </summary>
	public static void Tick()
	{
		float now = Time.time;
		if (now - coinTickStamp < 1f)
		{
			return;
		}
		coinTickStamp = now;
		TickSlots();
	}

	/// <summary>
	/// Polls only the current tab. Research on another tab does not count down or finish here until
	/// that tab is current. The slot list is null unless the lab is showing, so it is indexed only
	/// under the same active and initialized test.
	/// </summary>
	private static void TickSlots()
	{
		int totalCells = GetTotalCellsForTab();
		List<GameObject> slots = GetSlotCellsForTab();
		// The Special cells hold ids 1, 2, 4 and 5, so its ids run one past the cell count.
		int lastId = currentTab == UpgradeType.Special ? totalCells + 1 : totalCells;
		for (int upgradeId = 1; upgradeId <= lastId; upgradeId++)
		{
			mUpgradeState upgrade = cUpgradesData.GetUpgrade(currentTab, upgradeId);
			int level = upgrade.upgradelevel;
			if (upgrade.slotState == (int)SlotState.researching)
			{
				// Uses wall-clock time since research began. With a 3600 s research time and
				// 3000.5 s elapsed, 599.5 s are left.
				TimeSpan elapsed = DateTime.Now.Subtract(upgrade.GetResearchTime());
				float researchPeriod = gEconomy.researchSpeedups[level + 1].researchTime;
				double timeLeft = researchPeriod - elapsed.TotalSeconds;
				// Turns the id into a cell index. On Special, ids 4 and 5 fall back to cells 2 and
				// 3 because id 3 has no cell.
				int slotIndex = upgradeId - 1;
				if (currentTab == UpgradeType.Chip)
				{
					// Only Chip countdowns are recorded in secondsLeftInUpgrade.
					UpdateNotificationInfo(upgradeId, timeLeft);
				}
				else if (currentTab == UpgradeType.Special)
				{
					slotIndex = upgradeId >= 4 ? upgradeId - 2 : upgradeId - 1;
				}

				if (cUI.activeId == cUI.UI.coinLab && uiInitialized)
				{
					pSlotReferences slotRefs = slots[slotIndex].GetComponent<pSlotReferences>();
					UpdateResearchBar(slotRefs, elapsed, researchPeriod, timeLeft);
				}

				// Research finishes with under one second left, so 0.7 s left, which shows as
				// 00:00:00, completes on this tick.
				if (timeLeft < 1d)
				{
					cUpgradesData.IncrementUpgradeLevel(currentTab, upgradeId);
					// The local level is raised to match so the notification shows the new level.
					level++;
					cLabNotification.ShowNotification(currentTab, upgradeId, level, false, false, false, 1, 1);
					cAnalyticsInterface.UpgradCompleted(currentTab, upgradeId);
					if (refs != null)
					{
						// Turns off the ready glow of the finished cell.
						NGUITools.SetActive(slots[slotIndex].GetComponent<pSlotReferences>().bgNeon, false);
					}
					if (cUI.activeId == cUI.UI.coinLab && uiInitialized)
					{
						// Reloads the cells so the finished one shows its new level and buttons.
						LoadSlots(currentTab);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the current tab's cell list only while the lab is the active UI, initialized and
	/// with refs set, and null otherwise.
	/// </summary>
	private static List<GameObject> GetSlotCellsForTab()
	{
		if (cUI.activeId == cUI.UI.coinLab && uiInitialized && refs != null)
		{
			if (currentTab == UpgradeType.Chip)
			{
				return refs.coin_slot_set;
			}
			if (currentTab == UpgradeType.Karma)
			{
				return refs.karma_slot_set;
			}
			return refs.special_slot_set;
		}
		return null;
	}

	/// <summary>
	/// Fixed counts, not read from the cell lists, that set how many ids TickSlots polls.
	/// </summary>
	private static int GetTotalCellsForTab()
	{
		if (currentTab == UpgradeType.Chip)
		{
			return 10;
		}
		if (currentTab == UpgradeType.Karma)
		{
			return 10;
		}
		return 4;
	}

	/// <summary>
	/// Removing first lets Add replace an earlier value instead of throwing on a duplicate key.
	/// </summary>
	private static void UpdateNotificationInfo(int upgradeId, double timeLeft)
	{
		if (secondsLeftInUpgrade.ContainsKey(upgradeId))
		{
			secondsLeftInUpgrade.Remove(upgradeId);
		}
		secondsLeftInUpgrade.Add(upgradeId, timeLeft);
	}

	/// <summary>
	/// Formats the remaining time as two-digit hours, minutes and seconds, so 3725.4 s shows
	/// 01:02:05. Hours leaves out whole days, so 25 hours shows 01:00:00.
	/// </summary>
	private static void UpdateResearchBar(pSlotReferences slotRefs, TimeSpan elapsedTime, float researchPeriod, double timeLeft)
	{
		TimeSpan remaining = TimeSpan.FromSeconds(timeLeft);
		string time = string.Format("{0,2:D2}", remaining.Hours);
		time = time + ":" + string.Format("{0,2:D2}", remaining.Minutes);
		time = time + ":" + string.Format("{0,2:D2}", remaining.Seconds);
		slotRefs.lblTime.text = time;
	}

	/// <summary>
	/// Turns off stars, checks, bars, buttons and cost labels so LoadSlots can turn on only what
	/// the current state needs.
	/// </summary>
	public static void HideDynamic(pSlotReferences slotRefs)
	{
		foreach (GameObject star in slotRefs.levelStars)
		{
			NGUITools.SetActive(star, false);
		}
		foreach (GameObject check in slotRefs.checks)
		{
			NGUITools.SetActiveSelf(check, false);
		}
		NGUITools.SetActive(slotRefs.fillBar, false);
		NGUITools.SetActive(slotRefs.fillBarCover, false);
		NGUITools.SetActive(slotRefs.btnResearch, false);
		NGUITools.SetActive(slotRefs.btnSpeedUp, false);
		NGUITools.SetActive(slotRefs.maxedOut, false);
		NGUITools.SetActive(slotRefs.lblTime.gameObject, false);
		NGUITools.SetActive(slotRefs.btnInstant, false);
		NGUITools.SetActive(slotRefs.lblInstantCost.gameObject, false);
		NGUITools.SetActive(slotRefs.lblSpeedUpCost.gameObject, false);
	}

	/// <summary>
	/// Returns early when the tab is already selected unless forceTab is set. Special always opens
	/// at the top because its offset is zeroed. UpdateCameraPosition then applies the offset and
	/// uses it up.
	/// </summary>
	public static void SetTab(UpgradeType id, bool forceTab = false)
	{
		if (currentTab == id && !forceTab)
		{
			return;
		}
		currentTab = id;
		if (id == UpgradeType.Chip)
		{
			SetCoinTab();
		}
		else if (id == UpgradeType.Karma)
		{
			SetKarmaTab();
		}
		else
		{
			SetSpecialsTab();
			dragCameraOffset = 0f;
		}
		UpdateCameraPosition();
	}

	/// <summary>
	/// Shows the Chip header and cells, recolors the background, hides the other tabs' cells, then
	/// fills the Chip cells.
	/// </summary>
	private static void SetCoinTab()
	{
		NGUITools.SetActive(refs.tab_coins, true);
		NGUITools.SetActive(refs.tab_karma, false);
		NGUITools.SetActive(refs.tab_special, false);
		foreach (GameObject slot in refs.coin_slot_set)
		{
			NGUITools.SetActive(slot, true);
		}
		UpdateBackground();
		HideOtherTabWidgets();
		LoadSlots(UpgradeType.Chip);
	}

	/// <summary>
	/// Lights a Chip cell when its upgrade is ready, with cell n read as id n+1. It does nothing
	/// outside the lab or before refs is set.
	/// </summary>
	private static void UpdateCoinCellsBgNeon()
	{
		if (!IsLabSceneAndRefrencesSet())
		{
			return;
		}
		int upgradeId = 1;
		foreach (GameObject slot in refs.coin_slot_set)
		{
			NGUITools.SetActive(slot.GetComponent<pSlotReferences>().bgNeon, cUpgradesData.IsUpgradeReady(UpgradeType.Chip, upgradeId));
			upgradeId++;
		}
	}

	/// <summary>
	/// Numbers karma cells from 5, as in SetTabToOpen. Cell 5 is always unlocked. Cells 6 to 9
	/// unlock with quest cards 11, 21, 31 and 71. Cells numbered 10 or more match no case and keep
	/// their current lock widgets.
	/// </summary>
	private static void SetKarmaTab()
	{
		NGUITools.SetActive(refs.tab_coins, false);
		NGUITools.SetActive(refs.tab_karma, true);
		NGUITools.SetActive(refs.tab_special, false);
		int cellNumber = 5;
		foreach (GameObject slot in refs.karma_slot_set)
		{
			NGUITools.SetActive(slot, true);
			switch (cellNumber)
			{
			case 5:
				UpdateLockedCellUI(slot, true);
				break;
			case 6:
				UpdateLockedCellUI(slot, cQuestData.IsQuestCardRevealed(11));
				break;
			case 7:
				UpdateLockedCellUI(slot, cQuestData.IsQuestCardRevealed(21));
				break;
			case 8:
				UpdateLockedCellUI(slot, cQuestData.IsQuestCardRevealed(31));
				break;
			case 9:
				UpdateLockedCellUI(slot, cQuestData.IsQuestCardRevealed(71));
				break;
			}
			cellNumber++;
		}
		UpdateBackground();
		HideOtherTabWidgets();
		LoadSlots(UpgradeType.Karma);
	}

	/// <summary>
	/// A revealed cell shows its unlocked widgets and hides the quest button, and a hidden cell
	/// does the reverse.
	/// </summary>
	private static void UpdateLockedCellUI(GameObject slot, bool isRevealed)
	{
		NGUITools.SetActive(slot.GetComponent<pSlotReferences>().unlockStates, isRevealed);
		NGUITools.SetActive(slot.GetComponent<pSlotReferences>().btnQuest, !isRevealed);
	}

	/// <summary>
	/// Lights Karma cells by readiness, numbering ids from 1 here and not from 5 as SetKarmaTab
	/// does.
	/// </summary>
	private static void UpdateKarmaCellsBgNeon()
	{
		if (!IsLabSceneAndRefrencesSet())
		{
			return;
		}
		int upgradeId = 1;
		foreach (GameObject slot in refs.karma_slot_set)
		{
			NGUITools.SetActive(slot.GetComponent<pSlotReferences>().bgNeon, cUpgradesData.IsUpgradeReady(UpgradeType.Karma, upgradeId));
			upgradeId++;
		}
	}

	/// <summary>
	/// Only karma_slot_set is tested as the sign that refs holds its cell lists.
	/// </summary>
	private static bool IsLabSceneAndRefrencesSet()
	{
		return cUI.activeId == cUI.UI.coinLab && refs != null && refs.karma_slot_set != null;
	}

	/// <summary>
	/// Shows the Special header and cells, recolors the background, hides the Chip and Karma cells,
	/// then fills the Special cells.
	/// </summary>
	private static void SetSpecialsTab()
	{
		NGUITools.SetActive(refs.tab_coins, false);
		NGUITools.SetActive(refs.tab_karma, false);
		NGUITools.SetActive(refs.tab_special, true);
		foreach (GameObject slot in refs.special_slot_set)
		{
			NGUITools.SetActive(slot, true);
		}
		UpdateBackground();
		HideOtherTabWidgets();
		LoadSlots(UpgradeType.Special);
	}

	/// <summary>
	/// Lights Special cells by readiness, skipping id 3 in the same way as LoadSlots.
	/// </summary>
	private static void UpdateSpecialsCellsBgNeon()
	{
		if (!IsLabSceneAndRefrencesSet())
		{
			return;
		}
		int upgradeId = 1;
		foreach (GameObject slot in refs.special_slot_set)
		{
			if (upgradeId == 3)
			{
				upgradeId++;
			}
			bool isReady = cUpgradesData.IsUpgradeReady(UpgradeType.Special, upgradeId);
			NGUITools.SetActive(slot.GetComponent<pSlotReferences>().bgNeon, isReady);
			upgradeId++;
		}
	}

	/// <summary>
	/// Gives each tab its own camera color and left glow. The chess overlay keeps the same faint
	/// white on every tab. Karma and Special reuse their camera color for the glow, while Chip uses
	/// its own.
	/// </summary>
	private static void UpdateBackground()
	{
		if (currentTab == UpgradeType.Chip)
		{
			refs.camBackground.GetComponent<Camera>().backgroundColor = new Color(0.09411765f, 0.22745098f, 0.43529412f);
			refs.bgChessTexture.color = new Color(1f, 1f, 1f, 0.039215688f);
			refs.bgGlowLeft.color = new Color(0.19215687f, 0.41568628f, 0.654902f, 0.19607843f);
		}
		else if (currentTab == UpgradeType.Karma)
		{
			refs.camBackground.GetComponent<Camera>().backgroundColor = new Color(0.4745098f, 0.08627451f, 0.49019608f);
			refs.bgChessTexture.color = new Color(1f, 1f, 1f, 0.039215688f);
			refs.bgGlowLeft.color = new Color(0.4745098f, 0.08627451f, 0.49019608f, 0.19607843f);
		}
		else
		{
			refs.camBackground.GetComponent<Camera>().backgroundColor = new Color(0.07450981f, 0.4117647f, 0.34117648f);
			refs.bgChessTexture.color = new Color(1f, 1f, 1f, 0.039215688f);
			refs.bgGlowLeft.color = new Color(0.07450981f, 0.4117647f, 0.34117648f, 0.19607843f);
		}
	}

	/// <summary>
	/// Deactivates the cells of the two tabs that are not selected.
	/// </summary>
	private static void HideOtherTabWidgets()
	{
		if (currentTab == UpgradeType.Chip)
		{
			foreach (GameObject slot in refs.karma_slot_set)
			{
				NGUITools.SetActive(slot, false);
			}
			foreach (GameObject slot in refs.special_slot_set)
			{
				NGUITools.SetActive(slot, false);
			}
		}
		else if (currentTab == UpgradeType.Karma)
		{
			foreach (GameObject slot in refs.coin_slot_set)
			{
				NGUITools.SetActive(slot, false);
			}
			foreach (GameObject slot in refs.special_slot_set)
			{
				NGUITools.SetActive(slot, false);
			}
		}
		else
		{
			foreach (GameObject slot in refs.karma_slot_set)
			{
				NGUITools.SetActive(slot, false);
			}
			foreach (GameObject slot in refs.coin_slot_set)
			{
				NGUITools.SetActive(slot, false);
			}
		}
	}

	/// <summary>
	/// Destroys any SpringPosition first so a running spring cannot pull the camera away from the
	/// position set next. Zeroing the offset afterwards makes later tab switches start at the top.
	/// </summary>
	private static void UpdateCameraPosition()
	{
		SpringPosition spring = refs.draggable_camera.GetComponent<SpringPosition>();
		if (spring != null)
		{
			UnityEngine.Object.Destroy(spring);
		}
		refs.draggable_camera.GetComponent<Camera>().transform.localPosition = new Vector3(0f, dragCameraOffset, 0f);
		dragCameraOffset = 0f;
	}

	/// <summary>
	/// Without the recipe it only shows the need-recipe dialog. Otherwise it consumes the prizes,
	/// starts research, clears the cell's ready glow and reloads the cells. It calls TickSlots at
	/// once so the countdown shows without waiting for the next one-second tick, then notifies with
	/// the level being researched.
	/// </summary>
	public static void StartResearch(int upgradedId)
	{
		int level = cUpgradesData.GetUpgradeLevel(currentTab, upgradedId);
		mRecipe recipe = cData.GetRecipeForUpgrade(currentTab, upgradedId, level);
		bool checkJungleRecipe = false;
		int prizeSet = 1;
		if (!PlayerHasItems(recipe, checkJungleRecipe))
		{
			ShowNeedRecipeDialog();
		}
		else
		{
			cPrizeData.ConsumePrizeWithRecipe(prizeSet, recipe);
			int slotIndex = upgradedId - 1;
			cUpgradesData.StartUpgradeResearch(currentTab, upgradedId);
			if (currentTab == UpgradeType.Chip)
			{
				NGUITools.SetActive(refs.coin_slot_set[slotIndex].GetComponent<pSlotReferences>().bgNeon, false);
			}
			else if (currentTab == UpgradeType.Karma)
			{
				NGUITools.SetActive(refs.karma_slot_set[slotIndex].GetComponent<pSlotReferences>().bgNeon, false);
			}
			else
			{
				// Special ids 4 and 5 map to cells 2 and 3, so upgradedId 4 gives slotIndex 3,
				// which becomes 2.
				slotIndex = slotIndex >= 3 ? slotIndex - 1 : slotIndex;
				NGUITools.SetActive(refs.special_slot_set[slotIndex].GetComponent<pSlotReferences>().bgNeon, false);
			}
			LoadSlots(currentTab);
			TickSlots();
			cLabNotification.ShowNotification(currentTab, upgradedId, level + 1, true, false, false, 1, 1);
		}
	}

	/// <summary>
	/// True only when all three recipe prizes are held in the needed amounts, each counted in prize
	/// set 1 with its position's color index.
	/// </summary>
	public static bool PlayerHasItems(mRecipe recipe, bool checkJungleRecipe = false)
	{
		int prizeSet = 1;
		bool hasPrize1 = cPrizeData.GetCountForPrizeWithColor(prizeSet, recipe.prize1, 0) >= recipe.prize1Count;
		bool hasPrize2 = cPrizeData.GetCountForPrizeWithColor(prizeSet, recipe.prize2, 1) >= recipe.prize2Count;
		bool hasPrize3 = cPrizeData.GetCountForPrizeWithColor(prizeSet, recipe.prize3, 2) >= recipe.prize3Count;
		return hasPrize1 && hasPrize2 && hasPrize3;
	}

	/// <summary>
	/// Replays the scale tween from its start, shows the blocker, and sets both camera event masks
	/// to zero so the scroller and background ignore input while the dialog is up.
	/// </summary>
	public static void ShowNeedDollarsDialog()
	{
		TweenScale tween = refs.dlgNeedDollars.GetComponent<TweenScale>();
		NGUITools.SetActive(refs.dlgNeedDollars, true);
		tween.Reset();
		tween.Play(true);
		NGUITools.SetActive(refs.blockerNeedDollarsDialog, true);
		DisableMasks();
	}

	/// <summary>
	/// Restores each camera's event mask from its culling mask. This dialog's objects are not in
	/// activeDialogElements, so they are hidden here directly and not through HideDialog.
	/// </summary>
	public static void CloseNeedDollarsDialog()
	{
		NGUITools.SetActive(refs.dlgNeedDollars, false);
		NGUITools.SetActive(refs.blockerNeedDollarsDialog, false);
		refs.camScroller.eventReceiverMask = refs.camScroller.GetComponent<Camera>().cullingMask;
		refs.camBackground.eventReceiverMask = refs.camBackground.GetComponent<Camera>().cullingMask;
	}

	/// <summary>
	/// Registers every element through Activate or ActivateWithTween so DialogClosed can hide them
	/// later.
	/// </summary>
	public static void ShowNeedRecipeDialog()
	{
		foreach (GameObject item in refs.dlgNeedRecipeRegular)
		{
			Activate(item);
		}
		foreach (GameObject item in refs.dlgNeedRecipeTweenables)
		{
			ActivateWithTween(item);
		}
		DisableMasks();
	}

	private static void DisableMasks()
	{
		refs.camScroller.eventReceiverMask = 0;
		refs.camBackground.eventReceiverMask = 0;
	}

	public static void DoSpeedUpUpgrade(int upgradeId)
	{
		DoUpgrade(true, upgradeId, currentTab);
	}

	public static void DoInstantUpgrade(int upgradeId)
	{
		DoUpgrade(false, upgradeId, currentTab);
	}

	/// <summary>
	/// A speed-up charges the next level's dollars, while an instant upgrade charges its
	/// instantCost. Analytics log the attempt before the balance check and the success after the
	/// upgrade. A cost equal to the balance is allowed, so 50 dollars covers a cost of 50 and
	/// leaves 0. The level is read through upgradeType while the increment uses currentTab, and
	/// both public callers pass currentTab.
	/// </summary>
	private static void DoUpgrade(bool isSpeedUp, int upgradeId, UpgradeType upgradeType)
	{
		int level = cUpgradesData.GetUpgradeLevel(upgradeType, upgradeId);
		if (level >= MaxUpgradeLevel)
		{
			return;
		}
		int cost = 0;
		if (isSpeedUp)
		{
			cost = gEconomy.researchSpeedups[level + 1].dollars;
			cAnalyticsInterface.BucksConsSpeedTry(currentTab.ToString() + upgradeId, cost);
		}
		else
		{
			cost = gEconomy.researchSpeedups[level + 1].instantCost;
			cAnalyticsInterface.BucksConsTry(upgradeType.ToString() + upgradeId, cost);
		}
		if (cost > cMasterPrefs.Instance.Dollars)
		{
			ShowNeedDollarsDialog();
			return;
		}
		// Money is taken before the level rises, and the new level is read back for the
		// notification.
		cMasterPrefs.Instance.Dollars -= cost;
		cUpgradesData.IncrementUpgradeLevel(currentTab, upgradeId);
		int newLevel = cUpgradesData.GetUpgradeLevel(currentTab, upgradeId);
		cLabNotification.ShowNotification(currentTab, upgradeId, newLevel, false, true, false, 1, 1);
		cAnalyticsInterface.UpgradCompleted(currentTab, upgradeId);
		LoadSlots(currentTab);
		if (isSpeedUp)
		{
			cAnalyticsInterface.BucksConsSpeedSuccess(currentTab.ToString() + upgradeId, cost);
		}
		else
		{
			cAnalyticsInterface.BucksConsSuccess(upgradeType.ToString() + upgradeId, cost);
		}
	}

	public static void DialogClosed()
	{
		HideDialog();
	}

	/// <summary>
	/// Hides each tracked element, restores both camera event masks from their culling masks, and
	/// empties the list so the next dialog starts clean.
	/// </summary>
	private static void HideDialog()
	{
		foreach (GameObject item in activeDialogElements)
		{
			NGUITools.SetActive(item, false);
		}
		refs.camScroller.eventReceiverMask = refs.camScroller.GetComponent<Camera>().cullingMask;
		refs.camBackground.eventReceiverMask = refs.camBackground.GetComponent<Camera>().cullingMask;
		activeDialogElements.Clear();
	}

	private static void Activate(GameObject dlgItem)
	{
		NGUITools.SetActive(dlgItem, true);
		activeDialogElements.Add(dlgItem);
	}

	/// <summary>
	/// Enables the element's TweenScale and rewinds it with a 0.2 s duration before tracking the
	/// element.
	/// </summary>
	private static void ActivateWithTween(GameObject dlgItem)
	{
		NGUITools.SetActive(dlgItem, true);
		TweenScale tween = dlgItem.GetComponent<TweenScale>();
		tween.enabled = true;
		tween.duration = 0.2f;
		tween.Reset();
		activeDialogElements.Add(dlgItem);
	}

	/// <summary>
	/// buttonIndex picks the help text and background size. Indexes 19, 21 and 22 switch to super
	/// wording once quest cards 61, 51 and 41 are revealed, the same cards that
	/// setKarmaTextandLabels checks. An index outside 0 to 23 keeps the previous text and size but
	/// still opens the dialog.
	/// </summary>
	public static void ShowInfoDialog(int buttonIndex)
	{
		UILabel infoLabel = refs.infoText.GetComponent<UILabel>();
		GameObject background = refs.infoDlgBg;
		switch (buttonIndex)
		{
		case 0:
			infoLabel.text = "Banking a Gold Bar Chip gives you gold bars that are used to unlock some quest squares. Upgrading this chip increases the chance for getting two Gold Bars instead of one.";
			background.transform.localScale = new Vector3(460f, 237f, 1f);
			break;
		case 1:
			infoLabel.text = "Banking an XP Chip gives you bonus XP. Upgrading this chip increases the amount of XP that you will get.";
			background.transform.localScale = new Vector3(430f, 186f, 1f);
			break;
		case 2:
			infoLabel.text = "Banking a Karma Chip gives you bonus karma. Upgrading this chip increases the amount of Karma that you will get.";
			background.transform.localScale = new Vector3(430f, 186f, 1f);
			break;
		case 3:
			infoLabel.text = "A Blitz Chip drops a shower of free coins onto the table. Upgrading this chip increases the number coins in the shower.";
			background.transform.localScale = new Vector3(430f, 186f, 1f);
			break;
		case 4:
			infoLabel.text = "A Comet Chip summons a comet that lands on the table and helps you bank coins. Upgrading this chip increases the number of comets that land.";
			background.transform.localScale = new Vector3(448f, 199f, 1f);
			break;
		case 5:
			infoLabel.text = "A Portal Chip creates a portal on the sides of the table and coins that fall off the sides will be banked instead of lost while the portal is on. Upgrading this chip increases the amount of time that the portal remains on.";
			background.transform.localScale = new Vector3(519f, 237f, 1f);
			break;
		case 6:
			infoLabel.text = "A Prize Chip instantly spawns prizes on the table. Upgrading this chip increases the rarity of the prize that spawns and if you upgrade to level 5 and above, you will get two prizes to spawn.";
			background.transform.localScale = new Vector3(519f, 214f, 1f);
			break;
		case 7:
			infoLabel.text = "A Buck Chip gives you Party Bucks that are used for instant upgrades and to unlock some quest squares. Upgrading this chip increases the chance for getting two Bucks instead of one.";
			background.transform.localScale = new Vector3(468f, 204f, 1f);
			break;
		case 8:
			infoLabel.text = "A Joker Chip spawns a mix of special chips. Upgrading this chip increases the chance for getting more powerful chips in the mix, for example Prize Chips instead of XP Chips.";
			background.transform.localScale = new Vector3(503f, 203f, 1f);
			break;
		case 9:
			infoLabel.text = "The Coin Shield summons shields onto the table that prevent coins from falling off the sides. Upgrading this power increases the time that the shield stays on the table.";
			background.transform.localScale = new Vector3(498f, 204f, 1f);
			break;
		case 10:
			infoLabel.text = "The Coin Quake shakes the table and helps you bank coins. Upgrading this power increases the duration of the quake and banks more coins.";
			background.transform.localScale = new Vector3(435f, 193f, 1f);
			break;
		case 11:
			infoLabel.text = "The Mega Dozer pushes the dozer out to a greater distance.Upgrading this power increases the distance that the dozer is pushed out.";
			background.transform.localScale = new Vector3(435f, 193f, 1f);
			break;
		case 12:
			infoLabel.text = "The Coin Cannon shoots cannon balls that help bank coins. Upgrading this power increases the number of cannon balls that shoot out.";
			background.transform.localScale = new Vector3(493f, 193f, 1f);
			break;
		case 13:
			infoLabel.text = "The Tornado calls forth a powerful swirling wind that helps bank coins. Upgrading this power increases the size of the tornado and banks more coins.";
			background.transform.localScale = new Vector3(446f, 193f, 1f);
			break;
		case 14:
			infoLabel.text = "Offline Regen determines the time it takes for the game to regenerate your coins after you go offline. Upgrading this chip will enable you to regenerate your coins quicker.";
			background.transform.localScale = new Vector3(485f, 193f, 1f);
			break;
		case 15:
			infoLabel.text = "Regen Max decides how many coins you can regenerate at most while you are away. Upgrading this ability increases the total number of coins you can regenerate while away.";
			background.transform.localScale = new Vector3(448f, 227f, 1f);
			break;
		case 16:
			infoLabel.text = "Prize Luck decides how often prizes appear on the table. Upgrading this ability increases the chance for prizes to spawn on the table.";
			background.transform.localScale = new Vector3(436f, 205f, 1f);
			break;
		case 17:
			infoLabel.text = "Chips Luck decides how often rare chips appear on the table. Upgrading this ability increases the chance for rare chips to spawn on the table.";
			background.transform.localScale = new Vector3(471f, 207.5f, 1f);
			break;
		case 18:
			infoLabel.text = "Banking an XP Chip gives you bonus XP.Upgrading this chip increases the amount of XP that you will get.";
			background.transform.localScale = new Vector3(430f, 186f, 1f);
			break;
		case 19:
			if (cQuestData.IsQuestCardRevealed(61))
			{
				infoLabel.text = "Super Bone Shield will summon a wall on the sides of table and shall make the dozer move quickly. Upgrading it increases the time for the shield to stay plus the dozer will move quicker.";
			}
			else
			{
				infoLabel.text = "The Bone Shield summons a shield along the sides of the table that prevents the coins falling off the slides. Upgrading this power increases the time that the shield stays on the table sides.";
			}
			background.transform.localScale = new Vector3(460f, 195f, 1f);
			break;
		case 20:
			infoLabel.text = "The Zombie Call shakes the table and helps you bank coins. Uprgading this power increases the duration of the Zombies call and bank more coins. ";
			background.transform.localScale = new Vector3(475f, 202f, 1f);
			break;
		case 21:
			if (cQuestData.IsQuestCardRevealed(51))
			{
				infoLabel.text = "The Mega dozer makes the dozer to reach farther at the table plus it creates a wall to prevent coins falling on sides. Upgrading it makes dozer to reach farther and to make the walls stay longer.";
			}
			else
			{
				infoLabel.text = "The Mega Dozer pushes the dozer out to a greater distance. Upgrading this power increases the distance that the dozer is pushed out.";
			}
			background.transform.localScale = new Vector3(510f, 198f, 1f);
			break;
		case 22:
			if (cQuestData.IsQuestCardRevealed(41))
			{
				infoLabel.text = "Super Brain attack shoots brains and throws coins on your table. Upgrading it would increase the number of brains and coins.";
			}
			else
			{
				infoLabel.text = "The Brain attack shoots brains that help bank coins. Upgrading this power increases the intensity of the attack.";
			}
			background.transform.localScale = new Vector3(468f, 194f, 1f);
			break;
		case 23:
			infoLabel.text = "This calls a devil dust storm on your table that helps to bank more coins. Upgrading this increases the intensity of the dust storm to bank more coins.";
			background.transform.localScale = new Vector3(444f, 195f, 1f);
			break;
		}
		// Line count and width are set after the text for every index, so each message wraps to
		// the same limits.
		infoLabel.maxLineCount = 7;
		infoLabel.lineWidth = 420;
		NGUITools.SetActive(refs.infoDialog, true);
		TweenAlpha backgroundTween = background.GetComponent<TweenAlpha>();
		TweenAlpha textTween = refs.infoText.GetComponent<TweenAlpha>();
		backgroundTween.from = 0f;
		textTween.from = 0f;
		backgroundTween.to = 0.6f;
		textTween.to = 1f;
		backgroundTween.duration = 0.25f;
		textTween.duration = 0.25f;
		// The background tween's finish callback is cleared so finishing the fade triggers nothing
		// else.
		backgroundTween.eventReceiver = null;
		backgroundTween.callWhenFinished = string.Empty;
		// Both tweens are rewound before playing, fading the background from 0 to 0.6 and the text
		// from 0 to 1 over 0.25 s.
		backgroundTween.Reset();
		backgroundTween.Play(true);
		textTween.Reset();
		textTween.Play(true);
	}
}

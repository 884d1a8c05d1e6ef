/*
 * Handles a click on one cell of the open quest card. The cell's requirement is checked against
 * the player's stock, and either the card reveals the cell or a shortfall dialog opens and the
 * card closes. Start binds the component to its cell data, picked by the current tier and the
 * one-based cellId, and finds the shared dialog references. The dialogs are filled from sprite
 * tables indexed by prize or upgrade id, and their scale tween restarts each time one opens.
 */
using UnityEngine;
using System.Collections;

public class eQuestCellClick : MonoBehaviour {

	/// <summary>
	/// One-based position of this cell on the card; Start reads cellsList[cellId - 1], so 1 picks
	/// the first entry.
	/// </summary>
	public int cellId = 1;
	private string KeySpriteName = "golden_key";
	private string price = "$14.99";
	private mQuestCell cell = new mQuestCell();
	/// <summary>
	/// Static, so every cell shares one reference; each Start looks it up again by object name.
	/// </summary>
	public static pQuestDialogReferences dlgRefs;
	
	private pQuestCellReferences cellRefs;

	private static string[,] prizeCollection = new string[,] {
															{"prize_1_0", "prize_1_1", "prize_1_2"},
															{"prize_2_0", "prize_2_1", "prize_2_2"},
															{"prize_3_0", "prize_3_1", "prize_3_2"},
															{"prize_4_0", "prize_4_1", "prize_4_2"},
															{"prize_5_0", "prize_5_1", "prize_5_2"},
															{"prize_6_0", "prize_6_1", "prize_6_2"},
															{"prize_7_0", "prize_7_1", "prize_7_2"},
															{"prize_8_0", "prize_8_1", "prize_8_2"},
															{"prize_9_0", "prize_9_1", "prize_9_2"},
															{"prize_10_0", "prize_10_1", "prize_10_2"}
														};
	
	/// <summary>
	/// Rows are prize ids 1 to 10 and columns are prize colors 0 to 2, read as [prizeId - 1,
	/// prizeColor]; for example, prize 3 in color 2 gives "prize_jungle_3_2".
	/// </summary>
	private static string[,] prizeCollectionJungle = new string[,] {
																	{"prize_jungle_1_0", "prize_jungle_1_1", "prize_jungle_1_2"},
																	{"prize_jungle_2_0", "prize_jungle_2_1", "prize_jungle_2_2"},
																	{"prize_jungle_3_0", "prize_jungle_3_1", "prize_jungle_3_2"},
																	{"prize_jungle_4_0", "prize_jungle_4_1", "prize_jungle_4_2"},
																	{"prize_jungle_5_0", "prize_jungle_5_1", "prize_jungle_5_2"},
																	{"prize_jungle_6_0", "prize_jungle_6_1", "prize_jungle_6_2"},
																	{"prize_jungle_7_0", "prize_jungle_7_1", "prize_jungle_7_2"},
																	{"prize_jungle_8_0", "prize_jungle_8_1", "prize_jungle_8_2"},
																	{"prize_jungle_9_0", "prize_jungle_9_1", "prize_jungle_9_2"},
																	{"prize_jungle_10_0", "prize_jungle_10_1", "prize_jungle_10_2"}
																};
	
	/// <summary>
	/// Indexed by chip id minus one, so chip ids 1 to 10 map onto these ten names.
	/// </summary>
	private static string[] coinChips = new string[] {
														"img_icon_coin_1",
														"img_icon_coin_2",
														"img_icon_coin_3",
														"img_icon_coin_4",
														"img_icon_coin_5",
														"img_icon_coin_6",
														"img_icon_coin_7",
														"img_icon_coin_8",
														"img_icon_coin_9",
														"img_icon_coin_10"
													};
	
	/// <summary>
	/// Thirteen names indexed by karma id minus one; the last three are also the targets of the
	/// substitution in GetKarmaUpgradeSpriteName.
	/// </summary>
	private static string[] karmaChips = new string[] {
														"img_icon_karma_1",
														"img_icon_karma_2",
														"img_icon_karma_3",
														"img_icon_karma_4",
														"tornado",
														"img_icon_karma_6",
														"img_icon_karma_7",
														"img_icon_karma_8",
														"img_icon_karma_9",
														"img_icon_karma_10",
														"img_icon_karma_11",
														"img_icon_karma_12",
														"img_icon_karma_13",
													};
	
	/// <summary>
	/// Indexed by special upgrade id minus one, for ids 1 to 4.
	/// </summary>
	private static string[] specialChips = new string[] {
															"img_icon_special_1",
															"img_icon_special_2",
															"img_icon_special_3",
															"img_icon_special_4"
														};
	
	/// <summary>
	/// The table whose prizes the card shows (cQuestCard.cardsTableId) is passed to every prize and
	/// reveal call made from a cell.
	/// </summary>
	private static int cardsTableId = 0;

	/// <summary>
	/// gSimulation.currentTier must already name the card being shown, because it picks which
	/// card's cell list this cell reads; eQuestIslandClick.OnClick sets it before loading the card.
	/// </summary>
	void Start ()
	{
		cellRefs = gameObject.GetComponent<pQuestCellReferences>();
		cell = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cellId - 1];
		dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		if (cell.key == gConstants.kBronzeKey)
		{
			KeySpriteName = "bronze_key";
			price = "$4.99";
		}
		else if (cell.key == gConstants.kSilverKey)
		{
			KeySpriteName = "copper_key";
			price = "$9.99";
		}
	}

	void OnClick ()
	{
		// Type 0 cells do nothing, and cells react only while the shown card is the player's
		// current quest card, so cells on an earlier card ignore clicks.
		if (cell.type == 0 ||  gSimulation.currentTier != cMasterPrefs.Instance.CurrentQuestCard )
			return;
		
		// Stored for cQuestCard; eDialogPrizeClick also reads cellRevealedId later to find this
		// cell again.
		cQuestCard.cellRevealedObj = gameObject;
		cQuestCard.cellRevealedId = cellId;
		// Refreshed on every click so the prize checks and RevealCell calls below use the table of
		// the card now shown.
		cardsTableId = cQuestCard.cardsTableId;
		
		// Each case compares the cell's quantity with one stock: when there is enough, RevealCell
		// runs; otherwise a dialog and the blocker open and the card closes. Any other type falls
		// to default and does nothing.
		switch (cell.type)
		{
			//cell is resource
			case 1:
				// Shortfall example: a quantity of 500 with 320 gold bars makes the label read
				// 180. The dialog is activated before its text is set and its tween started.
				if(!cData.HasEnoughBonusCoins(cell.quantity))
				{
					NGUITools.SetActive(dlgRefs.blocker, true);
					NGUITools.SetActive(dlgRefs.goldBarsDialog, true);
					CloseQuestCard();
					dlgRefs.countGoldBars.text = (cell.quantity - cMasterPrefs.Instance.GoldBars).ToString();
					ActivateTween(dlgRefs.goldBarsDialog);
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 2:
				// Same shape as case 1, but checked against party bucks, with the player's Dollars
				// used for the missing count.
				if(!cData.HasEnoughPartyBucks(cell.quantity))
				{
					NGUITools.SetActive(dlgRefs.blocker, true);
					NGUITools.SetActive(dlgRefs.bucksDialog, true);
					CloseQuestCard();
					dlgRefs.countBucks.text = (cell.quantity - cMasterPrefs.Instance.Dollars).ToString();
					ActivateTween(dlgRefs.bucksDialog);
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
				//cell is prize
			case 3:
				// Prize cells need quantity items of one prize id and color from the current
				// table; the dialog shows that prize's icon and the missing count.
				if(!cPrizeData.HasEnoughPrize(cardsTableId, cell.prizeId, cell.prizeColor, cell.quantity))
				{
					ShowNotEnoughDialog();
					CloseQuestCard();
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
				//cell is coin chip
			case 4:
				// Chip, karma and special cells (types 4 to 6) need the upgrade at level quantity
				// or higher; for example, level 2 with quantity 3 opens the upgrades dialog.
				if(cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId) < cell.quantity)
	 			{
					ShowNotEnoughDialog();
					CloseQuestCard();
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 5:
				if(cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId) < cell.quantity)
	 			{
					ShowNotEnoughDialog();
					CloseQuestCard();
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 6:
				if(cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId) < cell.quantity)
	 			{
					ShowNotEnoughDialog();
					CloseQuestCard();
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 7:
				// Types 7 to 11 read counters straight from cMasterPrefs; only the coin and
				// diamond dialogs get a missing count, and the others show no number.
				if(cMasterPrefs.Instance.CoinScore < cell.quantity)
				{
					NGUITools.SetActive(dlgRefs.blocker, true);
					NGUITools.SetActive(dlgRefs.CoinDialog, true);
					CloseQuestCard();
					dlgRefs.countCoins.text = (cell.quantity - cMasterPrefs.Instance.CoinScore).ToString();
					ActivateTween(dlgRefs.CoinDialog);
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 8:
				if(cMasterPrefs.Instance.Diamonds < cell.quantity)
				{
					NGUITools.SetActive(dlgRefs.blocker, true);
					NGUITools.SetActive(dlgRefs.diamondDialog, true);
					CloseQuestCard();
					dlgRefs.countDiamonds.text = (cell.quantity - cMasterPrefs.Instance.Diamonds).ToString();
					ActivateTween(dlgRefs.diamondDialog);
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 9:
				if(cMasterPrefs.Instance.SlotWinUsedCount < cell.quantity)
				{
					NGUITools.SetActive(dlgRefs.blocker, true);
					NGUITools.SetActive(dlgRefs.slotDialog, true);
					CloseQuestCard();
					ActivateTween(dlgRefs.slotDialog);
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 10:
				if(cMasterPrefs.Instance.SpinWheelUsedCount < cell.quantity)
				{
					NGUITools.SetActive(dlgRefs.blocker, true);
					NGUITools.SetActive(dlgRefs.wheelDialog, true);
					CloseQuestCard();
					ActivateTween(dlgRefs.wheelDialog);
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			case 11:
				if(cMasterPrefs.Instance.InstantKarmaUsedCount < cell.quantity)
				{
					NGUITools.SetActive(dlgRefs.blocker, true);
					NGUITools.SetActive(dlgRefs.PotionDialog, true);
					CloseQuestCard();
					ActivateTween(dlgRefs.PotionDialog);
				}
				else
				{
					cQuestCard.RevealCell(cardsTableId);
				}
				break;
			default:
				break;
		}
		
		// Runs after every case, including those that only opened a dialog.
		cQuest.UpdateArrows();

	}
	
	/// <summary>
	/// Closing waits 0.1 seconds in a coroutine on this component, so it stops if this object is
	/// destroyed or deactivated first.
	/// </summary>
	private void CloseQuestCard()
	{
		StartCoroutine(WaitAndCloseQuestCard());
	}

	private IEnumerator WaitAndCloseQuestCard()
	{
		yield return new WaitForSeconds(0.1f);
		cQuestCard.CloseCardGoBackToQuest(false);
	}

	/// <summary>
	/// Always raises the blocker; type 3 gets the prize dialog and every other type the upgrades
	/// dialog. It is called only from cases 3 to 6.
	/// </summary>
	private void ShowNotEnoughDialog()
	{
		NGUITools.SetActive(dlgRefs.blocker, true);
		
		//show prizes dialog
		if (cell.type == 3)
		{
			ShowNotEnghPrizesDlg();
		}
		else
		{ //show upgrades dialog
			ShowNotEnghUpgradeDlg();
		}
		
		
	}

	private void ShowNotEnghPrizesDlg()
	{
		// prizeId is one-based and prizeColor zero-based; the missing count is quantity minus the
		// owned count, so 5 needed with 2 owned shows 3.
		dlgRefs.prize_img.spriteName = prizeCollectionJungle[cell.prizeId - 1, cell.prizeColor];
		dlgRefs.prize_img.MakePixelPerfect();
		dlgRefs.count.text = (cell.quantity - cPrizeData.GetCountForPrizeWithColor(cardsTableId, cell.prizeId, cell.prizeColor)).ToString();
		NGUITools.SetActive(dlgRefs.prizesDialog, true);
		ActivateTween(dlgRefs.prizesDialog);
	}
	
	/// <summary>
	/// One star group exists per required level: every group is hidden, then group quantity - 1 is
	/// shown, so quantity must be at least 1 and at most stars.Length.
	/// </summary>
	private void ShowNotEnghUpgradeDlg()
	{
		for (int i = 0; i < dlgRefs.stars.Length; i++)
		{
			dlgRefs.stars[i].SetActive(false);
		}
		
		dlgRefs.stars[cell.quantity - 1].SetActive(true);
		
		// Chip is only a starting value; types 4, 5 and 6 each set it.
		UpgradeType currentTab = UpgradeType.Chip;
		
		if (cell.type == 4)
		{
			currentTab = UpgradeType.Chip;
			dlgRefs.chip_img.spriteName = coinChips[cell.prizeId - 1];
			dlgRefs.count.text = (cell.quantity - cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, cell.prizeId)).ToString();
		}
		else if (cell.type == 5)
		{
			currentTab = UpgradeType.Karma;
			dlgRefs.chip_img.spriteName = GetKarmaUpgradeSpriteName(cell.prizeId);
			dlgRefs.count.text = (cell.quantity - cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, cell.prizeId)).ToString();
		}
		else if (cell.type == 6)
		{
			currentTab = UpgradeType.Special;
			dlgRefs.chip_img.spriteName = specialChips[cell.prizeId - 1];
			dlgRefs.count.text = (cell.quantity - cUpgradesData.GetUpgradeLevel(UpgradeType.Special, cell.prizeId)).ToString();
		}
		
		
		GameObject currentStars = dlgRefs.stars[cell.quantity - 1];
		
		// Passing true includes inactive children, so the group's sprites are found even if some
		// are hidden.
		UISprite[] stars = currentStars.GetComponentsInChildren<UISprite>(true);
		
		int level = cUpgradesData.GetUpgradeLevel(currentTab, cell.prizeId);
		
		// Every star is reset to the plain sprite before the silver ones are marked.
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].spriteName = "star";
		}
		
		// Stars from index level up to quantity - 1 turn silver. Example: level 1 with quantity 3
		// makes stars 1 and 2 silver and leaves star 0 plain; level 0 makes all three silver.
		for (int i = level - 1; i < cell.quantity - 1; i++)
		{
			stars[i + 1].spriteName = "silver_star_big";
			stars[i + 1].MakePixelPerfect();
		}
		
		// The snap id is zero-based (prizeId - 1), while GetUpgradeLevel above takes the one-based
		// prizeId; eDialogPrizeClick passes this pair to cCoinLab when its chip button is pressed.
		dlgRefs.upgradeNowClickScript.SetUpgradesSnapInfo(currentTab, cell.prizeId - 1);
		
		string upgradeName = cData.GetNameStringForId(cell.prizeId - 1, currentTab);
		dlgRefs.upgradeName.text = upgradeName;
		dlgRefs.upgradesDialog.SetActive(true);
		ActivateTween(dlgRefs.upgradesDialog);
	}
	
	/// <summary>
	/// Karma ids 7, 8 and 9 switch to the sprites of ids 11, 12 and 13 once quest card 41, 51 or 61
	/// respectively is revealed; any other id maps straight to karmaChips[karmaId - 1].
	/// </summary>
	private string GetKarmaUpgradeSpriteName(int karmaId)
	{
		if (karmaId == 7 && cQuestData.IsQuestCardRevealed(41))
			karmaId = 11;
		else if (karmaId == 8 && cQuestData.IsQuestCardRevealed(51)) 
			karmaId = 12;
		else if (karmaId == 9 && cQuestData.IsQuestCardRevealed(61))
			karmaId = 13;
		return karmaChips[karmaId - 1];
	}
	
	/// <summary>
	/// Reset rewinds the scale tween so the dialog pops in from its start each time; a target
	/// without a TweenScale is just left as shown.
	/// </summary>
	void ActivateTween(GameObject target)
	{
		TweenScale tween = target.GetComponent<TweenScale>();
		if (tween != null)
		{
			tween.Reset();
			tween.Play(true);
		}
	}
}

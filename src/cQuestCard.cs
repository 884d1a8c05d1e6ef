/*
 * Drives the quest card screen. OnOpen binds the card object and the scene reference components,
 * places the card by its cell count and calls InitializeCells, which fills each cell from the
 * economy data and the player's current balances and marks it locked or completed. A reveal goes
 * through RevealCell, which reads the shared cellRevealedObj and cellRevealedId, unlocks the cell,
 * starts a flip tween that WaitAndCompleteCell plays back a second later, charges the cost and
 * redraws the cells. Once the whole card is revealed, RevealCell calls RevealCard for fireworks,
 * karma type and reward. All state is static, so OnOpen must run before any method that reads
 * questRefs, dlgRefs or cellsList.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
public static class cQuestCard
{
	#region Private fields

	private const string		buyString						= "BUY";
	/// <summary>
	/// Cell objects of the open card, taken from its pQuestCardReferences in OnOpen; entry i pairs
	/// with cellsList[i] of the tier's mQuestCard.
	/// </summary>
	private static List<GameObject>	cellsList;
	/// <summary>
	/// OnClose destroys this object but leaves the reference set, so later checks rely on Unity's
	/// equality treating a destroyed object as null.
	/// </summary>
	public static GameObject questCard = null;			//quest card game object
	/// <summary>
	/// This is reset to 0 on open, and every InitializeCells call counts the card's locked cells
	/// into it. GetUnrevealedCellsCount returns it.
	/// </summary>
	private static int			remainingCellsCount = 0;		//used to track number of cells for the scenario when more than all cells are bought at the same time
	public static pQuestCardReferences refs;
	public static pQuestReferences questRefs;
	public static pQuestDialogReferences dlgRefs;
	public static pQuestCardBottomBarReferences barRefs;
	/// <summary>
	/// RevealCell acts on these: the object is the cell to animate, and the id is 1-based, so id 1
	/// unlocks and reads cell index 0.
	/// </summary>
	public static GameObject	cellRevealedObj	= null;
	public static int			cellRevealedId	= 0;

	/// <summary>
	/// Prize sprite names for the ocean table: the row is prizeId - 1 and the column is the prize
	/// colour 0 to 2, so prizeId 3 with colour 1 reads row 2, column 1.
	/// </summary>
	private static string[,] prizeCollection = new string[,]{
		{"prize_1_0", "prize_1_1", "prize_1_2"},
		{"prize_2_0", "prize_2_1", "prize_2_2"},
		{"prize_3_0", "prize_3_1", "prize_3_2"},
		{"prize_4_0", "prize_4_1", "prize_4_2"},
		{"prize_5_0", "prize_5_1", "prize_5_2"},
		{"prize_6_0", "prize_6_1", "prize_6_2"},
		{"prize_7_0", "prize_7_1", "prize_7_2"},
		{"prize_8_0", "prize_8_1", "prize_8_2"},
		{"prize_9_0", "prize_9_1", "prize_9_2"},
		{"prize_10_0", "prize_10_1", "prize_10_2"} };

	/// <summary>
	/// Same layout for the jungle table; GetPrizeSpriteName picks this set for any table id other
	/// than the ocean one.
	/// </summary>
	private static string[,] prizeCollectionJungle = new string[,]{
		{"prize_jungle_1_0", "prize_jungle_1_1", "prize_jungle_1_2"},
		{"prize_jungle_2_0", "prize_jungle_2_1", "prize_jungle_2_2"},
		{"prize_jungle_3_0", "prize_jungle_3_1", "prize_jungle_3_2"},
		{"prize_jungle_4_0", "prize_jungle_4_1", "prize_jungle_4_2"},
		{"prize_jungle_5_0", "prize_jungle_5_1", "prize_jungle_5_2"},
		{"prize_jungle_6_0", "prize_jungle_6_1", "prize_jungle_6_2"},
		{"prize_jungle_7_0", "prize_jungle_7_1", "prize_jungle_7_2"},
		{"prize_jungle_8_0", "prize_jungle_8_1", "prize_jungle_8_2"},
		{"prize_jungle_9_0", "prize_jungle_9_1", "prize_jungle_9_2"},
		{"prize_jungle_10_0", "prize_jungle_10_1", "prize_jungle_10_2"} };

	/// <summary>
	/// Indexed at prizeId - 1 for coin chip cells (type 4), which covers prizeIds 1 to 10.
	/// </summary>
	private static string[] coinChips = new string[]{
		"img_icon_coin_1", "img_icon_coin_2", "img_icon_coin_3", "img_icon_coin_4", "img_icon_coin_5", "img_icon_coin_6", "img_icon_coin_7", "img_icon_coin_8", "img_icon_coin_9", "img_icon_coin_10"};

	/// <summary>
	/// Read through GetKarmaUpgradeSpriteName at KarmaID - 1; id 5 lands on the tornado entry, and
	/// entries 11 to 13 are also what it substitutes for ids 7 to 9.
	/// </summary>
	private static string[] karmaChips = new string[]{
		"img_icon_karma_1", "img_icon_karma_2", "img_icon_karma_3", "img_icon_karma_4", "tornado",
		"img_icon_karma_6", "img_icon_karma_7",	"img_icon_karma_8", "img_icon_karma_9", "img_icon_karma_10",
		"img_icon_karma_11", "img_icon_karma_12", "img_icon_karma_13"};

	/// <summary>
	/// Indexed at prizeId - 1 for special chip cells (type 6).
	/// </summary>
	private static string[] specialChips = new string[]{
		"img_icon_special_1", "img_icon_special_2", "img_icon_special_3", "img_icon_special_4"};
	#endregion
	/// <summary>
	/// While this is true, RevealCell does not deduct gold bars, dollars or prizes. RevealCell
	/// resets it to false at the end of every call, also when the card was closed meanwhile.
	/// </summary>
	public static bool isCellPurchased = false;
	/// <summary>
	/// Written by InitializeCells for each prize cell and passed on by KeyPuchaseScuccessCallback;
	/// the last prize cell drawn decides the value.
	/// </summary>
	public static int cardsTableId = 0;
	/// <summary>
	/// True from the start of a cell flip in RevealCell until WaitAndCompleteCell finishes; while
	/// it is set, CloseCardGoBackToQuest ignores the device back button.
	/// </summary>
	private static bool cellRevealAnimPlaying = false;

	#region Public methods

	/// <summary>
	/// Sets questCard, questRefs, dlgRefs, refs and cellsList, which the other methods read without
	/// null checks. The card is moved under the quest card panel at unit scale and placed lower the
	/// fewer cells it has; for example, 5 cells fall in the 4 to 6 band at y -200, and 12 cells sit
	/// at y -100.
	/// </summary>
	public static void OnOpen(GameObject cardGameObject, GameObject bottomBar, int questTier)
	{
		questCard = cardGameObject;
		questRefs = UnityEngine.GameObject.Find ("quest_references").GetComponent<pQuestReferences> ();
		dlgRefs = UnityEngine.GameObject.Find ("quest_dialogs_references").GetComponent<pQuestDialogReferences> ();
		
		refs = questCard.GetComponentInChildren<pQuestCardReferences>();
		
		cAudio.PlaySound(cAudio.Sound.islandOpen);

		cellsList = refs.cellsList;
		remainingCellsCount = 0;

		questRefs.questCardUI.SetActive(true);
		questCard.transform.parent = questRefs.questCardPanel.transform;
		questCard.transform.localScale = new Vector3(1,1,1);
		int tiles = gEconomy.questCardsList [questTier].questCells;
		if (tiles <= 3) {
			questCard.transform.localPosition = new Vector3 (0, -300, 0);
		} else if (tiles <= 6) {
			questCard.transform.localPosition = new Vector3 (0, -200, 0);
		} else if (tiles <= 9) {
			questCard.transform.localPosition = new Vector3 (0, -175, 0);
		} else {
			questCard.transform.localPosition = new Vector3 (0, -100, 0);
		}
		InitializeCells(questTier);
		// Starts hidden; RevealCell shows it over a cell and WaitAndCompleteCell hides it again.
		dlgRefs.cellRevealEffect.SetActive (false);
	}
	#endregion

	/// <summary>
	/// Tiers 1 to 4 use the carnival header and footer, and any other tier uses the jungle set,
	/// which also moves the given card to (0, 13, 0). The sprite changed is the second UISprite
	/// found under backBtnCard, so the order of its children matters.
	/// </summary>
	private static void ShowTableHeaderFooter(GameObject card)
	{
		string headerName = string.Empty;
		if (gSimulation.currentTier == 1 || gSimulation.currentTier == 2 || gSimulation.currentTier == 3 || gSimulation.currentTier == 4) {
			headerName = "back_button";
			questRefs.questCardCarnivalHF.SetActive (true);
			questRefs.questCardVodoHF.SetActive(false);
		} else {
			headerName = "back_button_jungle";
			card.transform.localPosition = new Vector3(0, 13, 0);
			questRefs.questCardVodoHF.SetActive (true);
			questRefs.questCardCarnivalHF.SetActive (false);
		}
		questRefs.backBtnCard.GetComponentsInChildren<UISprite> () [1].spriteName = headerName;
	}

	#region Public methods
	/// <summary>
	/// Unity destroys the card at the end of the frame. The active UI id goes back to the quest
	/// screen, and CloseCardGoBackToQuest then opens it.
	/// </summary>
	public static void OnClose()
	{
		UnityEngine.Object.Destroy(questCard);

		cFireworks.StopFireworks ();
		questRefs.questCardUI.SetActive(false);

		cUI.activeId = cUI.UI.quest;
	}

	/// <summary>
	/// Redraws every cell of the tier's card, then sets each one locked or completed and recounts
	/// remainingCellsCount. It runs on open, from RefreshLabels and after each flip, so each pass
	/// first hides the tick and prize image and resets the label. A null entry in cellsList ends
	/// the pass early, leaving the count at the locked cells seen so far.
	/// </summary>
	public static void InitializeCells(int questTier)
	{
		remainingCellsCount = 0;
		mQuestCard thisQuestCard = gEconomy.questCardsList[questTier];
		pQuestCellReferences cellRefs;
		mQuestCell questCell;
		//loop through cells
		for(int i = 0; i < thisQuestCard.questCells; i++){
			bool locked = cQuestData.IsQuestCellLocked(questTier, i);
			GameObject	thisCell	= cellsList[i];
			if(thisCell == null) {
				return;
			}
			questCell = thisQuestCard.cellsList[i];
			cellRefs = thisCell.GetComponent<pQuestCellReferences>();
			// Default label; most types below overwrite it with a have/need pair.
			cellRefs.costLabel.text = questCell.quantity.ToString();

			NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, false);
			NGUITools.SetActiveSelf(cellRefs.prizeImage.gameObject, false);

			
			// Once the balance covers the cost, the label is clamped to need/need and the tick
			// shows. For example, Dollars 3 against quantity 5 reads 3/5, while Dollars 7 reads
			// 5/5 with a tick. Types 1, 3, 7, 8 and 9 to 11 follow the same pattern with their own
			// counters.
			if(questCell.type == 2){ // hard currency
				NGUITools.SetActive(cellRefs.buckImage.gameObject, true);
				cellRefs.costLabel.text = cMasterPrefs.Instance.Dollars.ToString() + "/" + questCell.quantity.ToString();
				if(cMasterPrefs.Instance.Dollars >= questCell.quantity) {
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
				}
			}else if(questCell.type == 1){ // hard currency
				NGUITools.SetActive(cellRefs.goldBarImage.gameObject, true);
				cellRefs.costLabel.text = cMasterPrefs.Instance.GoldBars.ToString() + "/" + questCell.quantity.ToString();
				if(cMasterPrefs.Instance.GoldBars>= questCell.quantity) {
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);
				}
			}else if(questCell.type == 3){ // prize

				NGUITools.SetActiveSelf(cellRefs.prizeImage.gameObject, true);
				// The table played picks the sprites and the table that RevealCell later consumes from.
				if(cTable.IsJungleTable())
				{
					// prizeId is 1-based and prizeColor picks the column, as in
					// GetPrizeSpriteName.
					cellRefs.prizeImage.spriteName = prizeCollectionJungle[questCell.prizeId-1, questCell.prizeColor];
					cardsTableId = gConstants.cJungleTableId;
				}
				else
				{
					cellRefs.prizeImage.spriteName = prizeCollection[questCell.prizeId-1, questCell.prizeColor];
					cardsTableId = gConstants.cOceanTableId;
				}
				cellRefs.prizeImage.MakePixelPerfect();

				cellRefs.costLabel.text = cPrizeData.GetCountForPrizeWithColor(cardsTableId, questCell.prizeId, questCell.prizeColor).ToString() + "/" + questCell.quantity.ToString();
					if(cPrizeData.HasEnoughPrize(cardsTableId, questCell.prizeId, questCell.prizeColor, questCell.quantity)) {
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);

				}
			}else if(questCell.type == 4){ // coin chips

				// Chip cells (types 4 to 6) show the chip sprite and star rows instead of a label;
				// quantity is the upgrade level required, and the tick shows once the current
				// level reaches it.
				NGUITools.SetActiveSelf(cellRefs.chipImage.gameObject, true);
				cellRefs.chipImage.spriteName = coinChips[questCell.prizeId-1];
				cellRefs.chipImage.gameObject.transform.localScale = new Vector3(73,73,1);
				NGUITools.SetActiveSelf(cellRefs.costLabel.gameObject, false);
				UpdateStars(questCell.quantity,cellRefs,cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, questCell.prizeId));
				if(cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, questCell.prizeId) >= questCell.quantity) 
				{
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true); 
				}
			}else if(questCell.type == 5){ // karma chips
				
				NGUITools.SetActiveSelf(cellRefs.chipImage.gameObject, true);
				// The sprite can depend on whether other quest cards are revealed.
				cellRefs.chipImage.spriteName = GetKarmaUpgradeSpriteName(questCell.prizeId);
				cellRefs.chipImage.gameObject.transform.localScale = new Vector3(73,73,1);
				NGUITools.SetActiveSelf(cellRefs.costLabel.gameObject, false);
				UpdateStars(questCell.quantity,cellRefs,cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, questCell.prizeId));
				if(cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, questCell.prizeId) >= questCell.quantity) 
				{
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true); 
				}
			}else if(questCell.type == 6){ // special chips
				
				NGUITools.SetActiveSelf(cellRefs.chipImage.gameObject, true);
				cellRefs.chipImage.spriteName = specialChips[questCell.prizeId-1];
				cellRefs.chipImage.gameObject.transform.localScale = new Vector3(73,73,1);
				NGUITools.SetActiveSelf(cellRefs.costLabel.gameObject, false);
				UpdateStars(questCell.quantity,cellRefs,cUpgradesData.GetUpgradeLevel(UpgradeType.Special, questCell.prizeId));
				if(cUpgradesData.GetUpgradeLevel(UpgradeType.Special, questCell.prizeId) >= questCell.quantity) 
				{
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true); 
				}
			}else if(questCell.type == 8){ // diamonds
				NGUITools.SetActive(cellRefs.Diamondimage.gameObject, true);
				cellRefs.Diamondimage.spriteName = "diamond_icon";
				cellRefs.costLabel.text = cMasterPrefs.Instance.Diamonds.ToString() + "/" + questCell.quantity.ToString();
				if(cMasterPrefs.Instance.Diamonds >= questCell.quantity) {
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);
					
				}
			}else if(questCell.type == 7){ // coins
				NGUITools.SetActive(cellRefs.coinImage.gameObject, true);
				cellRefs.costLabel.text = cMasterPrefs.Instance.CoinScore.ToString() + "/" + questCell.quantity.ToString();
				if(cMasterPrefs.Instance.CoinScore >= questCell.quantity) {
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);
					
				}
			}
			else if(questCell.type == 9){ // SLOT
				NGUITools.SetActive(cellRefs.SpecialImage.gameObject, true);
				cellRefs.SpecialImage.spriteName = "Slot";
				cellRefs.costLabel.text = cMasterPrefs.Instance.SlotWinUsedCount.ToString() + "/" + questCell.quantity.ToString();
				if(cMasterPrefs.Instance.SlotWinUsedCount >= questCell.quantity) {
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);
				}
				cellRefs.SpecialImage.MakePixelPerfect();
			}
			else if(questCell.type == 10){ // Spin_Wheel
				NGUITools.SetActive(cellRefs.SpecialImage.gameObject, true);
				cellRefs.SpecialImage.spriteName = "Spin_Wheel";
				cellRefs.costLabel.text = cMasterPrefs.Instance.SpinWheelUsedCount.ToString() + "/" + questCell.quantity.ToString();
				if(cMasterPrefs.Instance.SpinWheelUsedCount >= questCell.quantity) {
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);
				}
				cellRefs.SpecialImage.MakePixelPerfect();
			}
			else if(questCell.type == 11){ // Potion
				NGUITools.SetActive(cellRefs.SpecialImage.gameObject, true);
				cellRefs.SpecialImage.spriteName = "Potion";
				cellRefs.costLabel.text = cMasterPrefs.Instance.InstantKarmaUsedCount.ToString() + "/" + questCell.quantity.ToString();
				if(cMasterPrefs.Instance.InstantKarmaUsedCount >= questCell.quantity) {
					cellRefs.costLabel.text = questCell.quantity.ToString() + "/" + questCell.quantity.ToString();
					NGUITools.SetActiveSelf(cellRefs.greenTick.gameObject, true);
				}
				cellRefs.SpecialImage.MakePixelPerfect();
			}

			// A locked cell is still to be revealed and is counted; with 9 cells of which 2 are
			// unlocked, the count ends at 7.
			if (locked) {
				remainingCellsCount++;
				LockedCell(thisCell, questTier);
			} else {
				CompletedCell(thisCell);
			}
		}
	}

	/// <summary>
	/// Three karma chips take another sprite once a given quest card is revealed: ids 7, 8 and 9
	/// become 11, 12 and 13 after cards 41, 51 and 61. The result indexes karmaChips at id - 1, so
	/// id 7 with card 41 revealed gives index 10, the img_icon_karma_11 entry.
	/// </summary>
	private static string GetKarmaUpgradeSpriteName(int KarmaID)
	{
		if (KarmaID == 7 && cQuestData.IsQuestCardRevealed (41)) {
			KarmaID = 11;
		} else if (KarmaID == 8 && cQuestData.IsQuestCardRevealed(51)) {
			KarmaID = 12;
		} else if (KarmaID == 9 && cQuestData.IsQuestCardRevealed (61)) {
			KarmaID = 13;
		}

		return karmaChips[KarmaID-1];
	}

	/// <summary>
	/// Keeps the cell tappable through its collider and hides the completed mark. For a card beyond
	/// the player's CurrentQuestCard, it also hides the green tick that InitializeCells may have
	/// shown, so no cell of a later card looks payable.
	/// </summary>
	private static void LockedCell(GameObject Cell, int questTier)
	{
		pQuestCellReferences cellRefs = Cell.GetComponent<pQuestCellReferences>();
		if (questTier > cMasterPrefs.Instance.CurrentQuestCard) {
			NGUITools.SetActive(cellRefs.greenTick.gameObject, false);
		}
		Cell.GetComponent<BoxCollider>().enabled = true;
		NGUITools.SetActive(cellRefs.CompeltedImage.gameObject, false);
	}

	/// <summary>
	/// With the collider off, a revealed cell can't be tapped again; the tick gives way to the
	/// completed sprite at local z -3.
	/// </summary>
	private static void CompletedCell(GameObject Cell)
	{
		Cell.GetComponent<BoxCollider>().enabled = false;
		pQuestCellReferences cellRefs = Cell.GetComponent<pQuestCellReferences>();
		NGUITools.SetActive(cellRefs.greenTick.gameObject, false);
		NGUITools.SetActive(cellRefs.CompeltedImage.gameObject, true);

		cellRefs.CompeltedImage.spriteName = "completed";
		cellRefs.CompeltedImage.transform.localPosition = new Vector3(0,0,-3);
		cellRefs.CompeltedImage.MakePixelPerfect();
	}

	/// <summary>
	/// Shows only the star group for the required level, StarObjects[quantity - 1], so quantity
	/// must be at least 1. When the level is below it, the stars above the current level in that
	/// group get the silver sprite. For example, quantity 3 at level 1 loops i from 0 to 1 and sets
	/// elements 1 and 2; level 0 starts at i = -1 and sets all three.
	/// </summary>
	private static void UpdateStars(int quantity ,pQuestCellReferences cellRefs, int UpgradeLevel)
	{
		for (int i = 0; i < cellRefs.StarObjects.Length; i++)
			NGUITools.SetActive(cellRefs.StarObjects[i], false);

		NGUITools.SetActive(cellRefs.StarObjects[quantity-1], true);
		if(UpgradeLevel < quantity)
			{
				UISprite[] StarSpriteArray = null;
				if(quantity == 1)
					StarSpriteArray = cellRefs.star1;
				else if(quantity == 2)
					StarSpriteArray = cellRefs.star2;
				else if(quantity == 3)
					StarSpriteArray = cellRefs.star3;
				else if(quantity == 4)
					StarSpriteArray = cellRefs.star4;
				else if(quantity == 5)
					StarSpriteArray = cellRefs.star5;
				else if(quantity == 6)
					StarSpriteArray = cellRefs.star6;
				else if(quantity == 7)
					StarSpriteArray = cellRefs.star7;
				else if(quantity == 8)
					StarSpriteArray = cellRefs.star8;

			for (int i = UpgradeLevel -1; i < quantity-1; i++) 
			{
				StarSpriteArray[i+1].spriteName = "silver_star_big";
			}
		}
	}


	/// <summary>
	/// The ocean id picks the regular set and any other id the jungle set; both index prizeId - 1
	/// and colorId.
	/// </summary>
	public static string GetPrizeSpriteName(int tableId, int prizeId, int colorId)
	{
		if (tableId == gConstants.cOceanTableId)//island
			return prizeCollection [prizeId - 1, colorId];
		else //jungle
			return prizeCollectionJungle [prizeId - 1, colorId];
	}

	/// <summary>
	/// Redraws all cells for the current tier so that labels and ticks follow the latest balances.
	/// </summary>
	public static void RefreshLabels()
	{
		InitializeCells(gSimulation.currentTier);
	}

	/// <summary>
	/// Run as a coroutine: after 0.3 s it shows the quest screen if the card UI is no longer
	/// active, and hides it otherwise.
	/// </summary>
	public static IEnumerator WaitAndDisableQuestUI()
	{
		yield return new WaitForSeconds(0.3f);
		NGUITools.SetActive (questRefs.questUI, !questRefs.questCardUI.activeSelf);
	}

	public static int GetUnrevealedCellsCount()
	{
		return remainingCellsCount;
	}

	/// <summary>
	/// The parameter hides the static field of the same name, so prize costs come from the table
	/// passed in. The cell is unlocked in cQuestData before the null check, so it counts as
	/// revealed even when there is no object to animate.
	/// </summary>
	public static void RevealCell(int cardsTableId)
	{// Cell Revealed or Purchased
		cQuestData.UnlockQuestCell (gSimulation.currentTier, cellRevealedId - 1);
		if (cellRevealedObj == null) {
			isCellPurchased = false;
			return;
		}

		pQuestCellReferences cellRefs = cellRevealedObj.GetComponent<pQuestCellReferences> ();
		cellRevealedObj.GetComponent<BoxCollider> ().enabled = false;
		mQuestCell questCell = gEconomy.questCardsList [gSimulation.currentTier].cellsList [cellRevealedId - 1];

		cAnalyticsInterface.QuestCellunlocked (cellRevealedId);

		// Two empty objects next to the cell serve as tween ends. The start copies the cell's
		// transform, and the end keeps its position with zero scale and a 180, 180 rotation, so
		// over one second the cell shrinks and turns over.
		GameObject startPosition = new GameObject ();
		startPosition.transform.parent = cellRevealedObj.transform.parent;
		startPosition.transform.localPosition = cellRevealedObj.transform.localPosition;
		startPosition.transform.localScale = cellRevealedObj.transform.localScale;
		startPosition.transform.localRotation = cellRevealedObj.transform.localRotation;

		GameObject endPosition = new GameObject ();
		endPosition.transform.parent = cellRevealedObj.transform.parent;
		TweenTransform tweenEffect = cellRevealedObj.AddComponent<TweenTransform> ();
		endPosition.transform.localScale = new Vector3 (0,0,0);
		endPosition.transform.localPosition = cellRevealedObj.transform.localPosition;
		endPosition.transform.localRotation = Quaternion.Euler(180, 180, 0);//x/y/z-axis
		tweenEffect.from = startPosition.transform;
		tweenEffect.to = endPosition.transform;
		tweenEffect.duration = 1f;
		tweenEffect.style =  UITweener.Style.Once;
		tweenEffect.Play(true);

		cellRevealAnimPlaying = true;

		dlgRefs.cellRevealEffect.transform.localPosition = cellRevealedObj.transform.localPosition;
		dlgRefs.cellRevealEffect.transform.localScale = new Vector3 (1f,1f,1f);
		dlgRefs.cellRevealEffect.SetActive (true);

		// After a second this plays the same tween back from end to start and marks the cell
		// completed.
		cQuest.refs.StartCoroutine (WaitAndCompleteCell (cellRevealedObj,startPosition, endPosition));

		// Gold bars, dollars and prizes are charged only when isCellPurchased is false, diamonds
		// in every case, and types 7 and 9 to 11 are not charged in this method.
		if (questCell.type == 1 && !isCellPurchased) {
			cMasterPrefs.Instance.GoldBars -= questCell.quantity;
		} else if (questCell.type == 2 && !isCellPurchased) {
			cMasterPrefs.Instance.Dollars -= questCell.quantity;
		} else if (questCell.type == 3 && !isCellPurchased) {
			cPrizeData.ConsumePrizeWithAmount (cardsTableId, questCell.prizeId, questCell.prizeColor, questCell.quantity);
		} else if (questCell.type == 4) { // coin chip
			int currentCoinLevel = cUpgradesData.GetUpgradeLevel (UpgradeType.Chip, questCell.prizeId);
			int upgradeID = questCell.prizeId;

			mRecipe coinRecipe = cData.GetRecipeForCoinUpgrade(upgradeID, currentCoinLevel);
		} 
		else if (questCell.type == 5) { // karma chip
			int currentKarmaLevel = cUpgradesData.GetUpgradeLevel (UpgradeType.Karma, questCell.prizeId);

			mRecipe karmaRecipe = cData.GetRecipeForKarmaUpgrade(questCell.prizeId, currentKarmaLevel);
		} 
		else if (questCell.type == 6) { // special chip
			int currentSpecialLevel = cUpgradesData.GetUpgradeLevel (UpgradeType.Special, questCell.prizeId);
			int upgradeID = questCell.prizeId;

			mRecipe specialRecipe = cData.GetRecipeForSpecialUpgrade(upgradeID, currentSpecialLevel);
		} else if (questCell.type == 8) { // diamonds
			cMasterPrefs.Instance.Diamonds -= questCell.quantity;
		}
		
		// The recount here makes GetUnrevealedCellsCount reflect this cell's unlock before the
		// card-complete check below.
		RefreshLabels();
		cLeaderboards.ValidateQuestCellsAchievement ();

		// When the last cell is unlocked, RevealCard runs at once, before the flip tween has
		// ended.
		bool questCardRevealed = cQuestData.IsQuestCardRevealed(gSimulation.currentTier);
		if (questCardRevealed) {
			cAnalyticsInterface.QuestCardCompleted();
			cLeaderboards.ValidateQuestCardsAchievement ();
			RevealCard();
		}

		cAudio.PlaySound(cAudio.Sound.cellReveal);

		isCellPurchased = false;
		// Only prize cells trigger the pool update here; RevealCard runs another one when the card
		// completes.
		if (questCell.type == 3)
			UpdatePrizesPool ();
	}

	private static void UpdatePrizesPool()
	{
		// Always built for the jungle table id, whichever table is being played.
		cPool.InitializeNeededPool (gConstants.cJungleTableId);
	}

	/// <summary>
	/// If the card was closed during the one-second wait, the cell is destroyed and Unity's null
	/// check skips all the work. Otherwise the tween is reset and played from end back to start, so
	/// the cell grows back and turns over showing the completed mark.
	/// </summary>
	public static IEnumerator WaitAndCompleteCell(GameObject cell, GameObject start, GameObject end)
	{
		yield return new WaitForSeconds(1);
		if (cell != null) {
			TweenTransform tween = cell.GetComponent<TweenTransform> ();
			tween.Reset ();
			tween.from = end.transform;
			tween.to = start.transform;
			tween.duration = 1f;
			tween.style = UITweener.Style.Once;
			tween.Play (true);

			CompletedCell (cell);
			// InitializeCells also runs CompletedCell for every unlocked cell, so the whole card
			// is redrawn once the flip is over.
			InitializeCells (gSimulation.currentTier);
			dlgRefs.cellRevealEffect.SetActive (false);
			cellRevealAnimPlaying = false;
			// Restricts the jigsaw camera's event receivers to a mask holding the single bit of
			// the UIQuest layer.
			cQuest.refs.jigsawCam.eventReceiverMask = 1 << UnityEngine.LayerMask.NameToLayer("UIQuest");
		}
	}

	/// <summary>
	/// The on-screen button closes the card even during a flip; only the device back event is held
	/// back. Closing hides the card UI, destroys the card and opens the quest screen.
	/// </summary>
	public static void CloseCardGoBackToQuest(bool isDeviceBackBtnEvnt)
	{
		if (isDeviceBackBtnEvnt && cellRevealAnimPlaying) {
			return;
		}
		questRefs.questCardUI.SetActive (false);
		OnClose ();
		cQuest.OnOpen ();
	}

	/// <summary>
	/// Reveals against the table id last stored by InitializeCells.
	/// </summary>
	public static void KeyPuchaseScuccessCallback()
	{
		RevealCell (cardsTableId);
	}

	/// <summary>
	/// Celebrates and pays a finished card: mini fireworks circle the card, full fireworks start,
	/// the table's karma type is set by tier and the reward is credited. RevealCell calls it once
	/// the card is revealed; it does not check that itself.
	/// </summary>
	public static void RevealCard()
	{
		// Placed at the path's last point, so each lap starts and ends at the bottom-left corner.
		questRefs.miniFireWorks.transform.localPosition = new Vector3 (-0.38f, -0.37f, 0);

		Hashtable hash = new Hashtable ();
		Vector3[] pathArray = new Vector3[8]{
			new Vector3(-0.38f,0,0),
			new Vector3(-0.38f,0.57f,0),
			new Vector3(0,0.57f,0),
			new Vector3(0.37f,0.57f,0),
			new Vector3(0.37f,0,0),
			new Vector3(0.37f,-0.37f,0),
			new Vector3(0,-0.37f,0),
			new Vector3(-0.38f,-0.37f,0),
		};
		
		// One lap of the eight points takes 5 s at a constant speed and repeats until
		// WaitAndDisableMinifireworks hides the object after 11.5 s, a little over two laps.
		hash.Add("time", 5f);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add("looptype", iTween.LoopType.loop);
		NGUITools.SetActive (questRefs.miniFireWorks, true);
		
		hash.Add("path", pathArray);
		iTween.MoveTo(questRefs.miniFireWorks, hash);

		cFireworks.isQuestFireWork = true;
		cFireworks.StartFireworks ();
		
		SetDescrption ();
		SetKarmaType ();
		// The card pays the reward that it shows (cQuestCardBuilder.SetRewardDetail); cards ending in
		// 0 show a power-up and those above 1 ending in 1 the diamond unlock, and pay nothing.
		mQuestCard card = gEconomy.questCardsList [gSimulation.currentTier];
		// For example, ids 1 and 12 pay, while 10, 11 and 21 don't; a reward type other than
		// coins, potions or tokens pays nothing either.
		if (card.id % 10 > 1 || card.id == 1)
		{
			if (card.rewardType == QuestRewardTypes.Coins)
			{
				cData.AddCoins (card.rewardQuantity);
			}
			else if (card.rewardType == QuestRewardTypes.Potion)
			{
				cData.AddPotions (card.rewardQuantity);
			}
			else if (card.rewardType == QuestRewardTypes.Token)
			{
				cData.AddSpinTokens (card.rewardQuantity);
			}
		}
		cLeaderboards.ValidateQuestCardsAchievement ();
		cAudio.PlaySound(cAudio.Sound.questUnlock);

		cQuest.refs.StartCoroutine (WaitAndDisableMinifireworks ());
		cQuest.RefreshForUnlockedCastles ();
		UpdatePrizesPool ();
	}

	/// <summary>
	/// Hides the mini fireworks 11.5 s after RevealCard starts them.
	/// </summary>
	public static IEnumerator WaitAndDisableMinifireworks()
	{
		yield return new WaitForSeconds(11.5f);
		NGUITools.SetActive (questRefs.miniFireWorks, false);
	}

	private static void SetDescrption()
	{
	}

	/// <summary>
	/// On the ocean table, tiers 1 to 4 give karma 4, 1, 3 and 5, and other tiers give 4. On the
	/// jungle table, tiers 11, 21, 31 and 71 give 7, 8, 9 and 10, and other tiers give 6. With
	/// neither table active, nothing is set.
	/// </summary>
	private static void SetKarmaType()
	{
		int KarmaID = 0;
		if (cTable.IsOceanTable ()) {
			KarmaID = 4;
			if (gSimulation.currentTier == 2) {
				KarmaID = 1;
			} else if (gSimulation.currentTier == 1) {
				KarmaID = 4;
			}else if (gSimulation.currentTier == 3) {
				KarmaID = 3;
			}else if (gSimulation.currentTier == 4) {
				KarmaID = 5;
			}
			cTableCurrentKarmas.SetKarmaTypeForTable(gConstants.cOceanTableId, KarmaID);
		} else if (cTable.IsJungleTable ()) {
			KarmaID = 6;
			if (gSimulation.currentTier == 31) {
				KarmaID = 9;
			}else if (gSimulation.currentTier == 11) {
				KarmaID = 7;
			}else if (gSimulation.currentTier == 21) {
				KarmaID = 8;
			}else if (gSimulation.currentTier == 71) {
				KarmaID = 10;
			}
			cTableCurrentKarmas.SetKarmaTypeForTable(gConstants.cJungleTableId, KarmaID);
		}
	}

	/// <summary>
	/// Returns true at the first still-locked cell among indices 0 to 11 of the current card that
	/// costs dollars (type 2); the loop is bounded by 12, not by the card's cell count.
	/// </summary>
	public static bool BucksRequired()
	{
		for (int i = 0; i < 12; i++) {
			bool locked = cQuestData.IsQuestCellLocked (gSimulation.currentTier, i);
			if (locked) {
				mQuestCell questCell = gEconomy.questCardsList [gSimulation.currentTier].cellsList [i];
				if (questCell.type == 2) { // hard currency
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Hands the reward animation to the cQuestCardBuilder on the card; does nothing when no card
	/// is open or it has been destroyed.
	/// </summary>
	public static void AnimateReward()
	{
		if (questCard != null) {
			questCard.GetComponent<cQuestCardBuilder> ().AnimateReward();
		}
	}
	#endregion
}//class

/*
 * Drives the prize cabinet screen, where the player sells stored prizes for coins and bucks.
 * OnOpen caches the pUIPrizeCabinetReferences component found under the opened kit in pcRefs and
 * fills every jungle slot row. Most other methods read pcRefs, so they belong between OnOpen and
 * OnClose, which clears it. A sale stores the selection, consumes one prize, credits its value and
 * redraws that slot row. The coin and buck labels refresh 0.35 seconds after FloatCoinsAndBucks
 * through a coroutine run on pcRefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class cPrizeCabinet
{
	public static pUIPrizeCabinetReferences pcRefs = null;
	public static Vector3 sellbuttonPos;

	public const string kSellDisableBtnSpriteName = "Sell_Button_Disable";

	/// <summary>
	/// Selection read by SellSelectedPrize; set through SetSelectedPrizeInfo or SellPrize.
	/// </summary>
	private static int selectedPrizeId;
	private static int selectedColorId;
	private static int selectedTableId;

	private static float[] cameraPositions = {2000f,1755f,1505f,1255f,1005f,755f,505f,255f,195f,195f};

	/// <summary>
	/// Set by ShowSellConfirmationDialog to the prize shown in the sell dialog.
	/// </summary>
	public static int currentPrizeId = 0;
	public static int currentPrizeColor = 0;
	public static int currentTableId = 0;
	
	public static void OnOpen(GameObject activeKit)
	{
		pcRefs = activeKit.transform.FindChild ("UIPrizeCabinetReferences").GetComponent<pUIPrizeCabinetReferences> ();

		// Only jungle rows are filled; slot i shows prize id i + 1.
		for (int i = 0; i < pcRefs.Vodooslots.Length; i++)
		{
			UpdateCellPrizeCounts (gConstants.cJungleTableId, i);
			UpdatePrizeNames (gConstants.cJungleTableId, i);
		}
		pcRefs.scrollDetector.enabled = true;
		pcRefs.coinsLabel.text = cMasterPrefs.Instance.Coins.ToString ();
		pcRefs.bucksLabel.text = cMasterPrefs.Instance.Dollars.ToString ();

		cUI.openingUI = false;
		cAnalyticsInterface.UIOpen("Prize Cabinet UI Open", null);
		Resources.UnloadUnusedAssets ();
		cLoadingView.Hide();
	}

	public static void UpdateTableSpecificTxtrs(int tableId)
	{
		string backButtonSprite = string.Empty;
		string notchId = string.Empty;
		switch (tableId) 
		{
		case gConstants.cOceanTableId: // ocean
			pcRefs.carnivalHF.SetActive (true);
			pcRefs.vodoHF.SetActive (false);
			backButtonSprite = "back_button";
			notchId = "notch_top_ocean";
			break;
		case gConstants.cJungleTableId:
			pcRefs.vodoHF.SetActive (true);
			pcRefs.carnivalHF.SetActive (false);
			backButtonSprite = "back_button_jungle";
			notchId = "notch_top_jungle";
			break;
		}
		
		pcRefs.topNotchA.GetComponent<UISprite>().spriteName = notchId;
		pcRefs.topNitchB.GetComponent<UISprite>().spriteName = notchId;
		
		// Takes the second UISprite found on closeBtn or its children, so at least two must exist.
		pcRefs.closeBtn.GetComponentsInChildren<UISprite>()[1].spriteName = backButtonSprite;
	}

	public static void UpdatePrizeNames(int tableId, int slotId)
	{
		// Both table ids write the same Vodooslots label from PrizeNames[slotId]; any other id
		// changes nothing.
		if (tableId == gConstants.cOceanTableId) 
		{
			pcRefs.Vodooslots[slotId].GetComponent<pUIPrizeCabinetSlotReferences>().prizeNameLbl.text = gConstants.PrizeNames[slotId];
		}
		else if (tableId == gConstants.cJungleTableId)
		{
			pcRefs.Vodooslots[slotId].GetComponent<pUIPrizeCabinetSlotReferences>().prizeNameLbl.text = gConstants.PrizeNames[slotId];
		}
	}

	public static void UpdateCellPrizeCounts(int tableId, int slotId)
	{
		pUIPrizeCabinetSlotReferences refs = null;
		int prizeId = slotId + 1;
		mPrizeSet prize = cPrizeData.GetPrizeForTable (tableId, prizeId);

		// tableId must be the ocean or the jungle id, or refs stays null and the label writes
		// below throw.
		if (tableId == gConstants.cOceanTableId) //Ocean unused
		{
			refs = pcRefs.slots [slotId].GetComponent<pUIPrizeCabinetSlotReferences>();
		}
		else if (tableId == gConstants.cJungleTableId) 
		{
			refs = pcRefs.Vodooslots [slotId].GetComponent<pUIPrizeCabinetSlotReferences>();
		}
		
		string id = (slotId + 1).ToString ();
		mPrizeValues p = null;
		// Values come from the jungle table for either table id, keyed by the 1-based prize id as
		// a string, so slot 0 reads key "1".
		p = gEconomy.prizeValuesJungle [id]; //index: 1-10
		refs.coinsLabel.text = p.Coins.ToString ();
		refs.bucksLabel.text = p.Bucks.ToString ();
		
		// A colour with a count of zero or less gets its sell button greyed out and its collider
		// disabled; nothing here turns a button back on when the count rises.
		if(prize.yellowCount <= 0)
		{
			//disable button
			refs.btnSellYellow.transform.GetChild(0).GetComponent<UISprite>().spriteName = kSellDisableBtnSpriteName;
			refs.btnSellYellow.GetComponent<UIImageButton>().enabled = false;
			refs.btnSellYellow.GetComponent<BoxCollider>().enabled = false;
		}

		if(prize.blueCount <= 0)
		{
			//disable button
			refs.btnSellBlue.transform.GetChild(0).GetComponent<UISprite>().spriteName = kSellDisableBtnSpriteName;
			refs.btnSellBlue.GetComponent<UIImageButton>().enabled = false;
			refs.btnSellBlue.GetComponent<BoxCollider>().enabled = false;
		}

		if(prize.redCount <= 0)
		{
			//disable button
			refs.btnSellRed.transform.GetChild(0).GetComponent<UISprite>().spriteName = kSellDisableBtnSpriteName;
			refs.btnSellRed.GetComponent<UIImageButton>().enabled = false;
			refs.btnSellRed.GetComponent<BoxCollider>().enabled = false;
		}
		
		refs.countYellow.text = "x " + prize.yellowCount;
		refs.countBlue.text = "x " + prize.blueCount;
		refs.countRed.text = "x " + prize.redCount;
	}

	public static void SetSelectedPrizeInfo(int prizeId_, int colorId_, int table_)
	{
		selectedPrizeId = prizeId_;
		selectedColorId = colorId_;
		selectedTableId = table_;
	}
	
	public static void SellPrize(int prizeId_, int colorId_, int table_)
	{
		SetSelectedPrizeInfo (prizeId_, colorId_, table_);
		SellSelectedPrize ();
	}
	
	public static void SellSelectedPrize()
	{
		//Consume the prize
		cAnalyticsInterface.PrizeSold(selectedPrizeId);
		// Consumes before the row redraw below, so the redrawn counts include this sale.
		cPrizeData.ConsumePrizeWithAmount(selectedTableId, selectedPrizeId, selectedColorId, 1);
		string idString = selectedPrizeId.ToString ();
		
		mPrizeValues p = null;
		// Ocean sales credit from the ocean value table and jungle sales from the jungle one; any
		// other table leaves p null and the credit throws.
		if (selectedTableId == gConstants.cOceanTableId)
			p = gEconomy.prizeValuesOcean [idString];
		else if (selectedTableId == gConstants.cJungleTableId)
			p = gEconomy.prizeValuesJungle [idString];
		
		cData.AddCoins (p.Coins);
		cData.AddDollars (p.Bucks);
		
		// Prize ids are 1-based and slots 0-based. Example: selling jungle prize 3 in colour 1
		// takes one from its stock, adds the coins and bucks of prizeValuesJungle["3"] and redraws
		// slot 2.
		cPrizeCabinet.UpdateCellPrizeCounts (selectedTableId, selectedPrizeId - 1);
		cLeaderboards.ValidateSellPrizeAchievement ();
	}
	
	public static void OnClose()
	{
		pcRefs = null;
	}
	
	public static void RefreshCountLables()
	{
		cAudio.PlaySound (cAudio.Sound.coinBuyComplete); //KA-CHING
		pcRefs.coinsLabel.text = cMasterPrefs.Instance.Coins.ToString ();
		pcRefs.bucksLabel.text = cMasterPrefs.Instance.Dollars.ToString ();
		pcRefs.floatingBucksAndCoins.SetActive (false);
	}

	public static void ShowSellConfirmationDialog(int prizeId, int colorId, int tableId)
	{
		NGUITools.SetActiveSelf(pcRefs.dialogBlocker, true);
		NGUITools.SetActiveSelf(pcRefs.sellDialog, true);

		currentPrizeId = prizeId;
		currentPrizeColor = colorId;
		currentTableId = tableId;

		// Colour 0 tints yellow, 1 tints blue and any other value red; the sprite name joins prize
		// id and colour, with a jungle prefix on the jungle table, for example prize_jungle_4_2.
		if (colorId == 0)
			pcRefs.glowTint.color = Color.yellow;
		else if (colorId == 1)
			pcRefs.glowTint.color = Color.blue;
		else
			pcRefs.glowTint.color = Color.red;

		if (currentTableId == gConstants.cJungleTableId) {
			pcRefs.dlgPrizeImg.spriteName = "prize_jungle_" + prizeId + "_" + colorId;
		} 
		else 
		{
			pcRefs.dlgPrizeImg.spriteName = "prize_" + prizeId + "_" + colorId;
		}
	}

	public static void HideDialog()
	{
		NGUITools.SetActiveSelf(pcRefs.dialogBlocker, false);
		NGUITools.SetActiveSelf(pcRefs.sellDialog, false);
	}
	
	public static void FloatCoinsAndBucks(GameObject btn)
	{
		// Runs on the pcRefs component; pcRefs must still be set when the 0.35-second wait in
		// RefreshLables ends, since RefreshCountLables reads it.
		pcRefs.StartCoroutine (RefreshLables ());
	}
	
	public static void AnimationFinished ()
	{
		pcRefs.floatingBucksAndCoins.SetActive (false);
	}
	
	public static IEnumerator RefreshLables()
	{
		yield return new WaitForSeconds (0.35f);
		RefreshCountLables ();
	}
}

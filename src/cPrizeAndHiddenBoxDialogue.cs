using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Suggests a most-needed prize for quests, chips and karma, or lets the player open a random
/// hidden box instead.
/// </summary>
public class cPrizeAndHiddenBoxDialogue : MonoBehaviour {
	public UISprite character;
	public UILabel title;
	public UISprite questPrizeSprite;
	public UISprite ChipPrizeSprite;
	public UISprite PowerUpPrizeSprite;
	public GameObject box;
	public GameObject hiddenBoxPrize;
	public GameObject okBtn;
	public UILabel TimerLabel;
	public GameObject questPrizeBtn;
	public GameObject chipPrizeBtn;
	public GameObject karmaPrizeBtn;

	public int[] questPrizeIdAndColor;
	public int[] chipPrizeIdAndColor;
	public int[] karmaPrizeIdAndColor;

	void OnEnable()
	{
		title.text = cEventsManager.GetActiveEventDialogueTitle ();
		character.atlas = cEventsManager.GetReferenceAtlasForCurrentEvent ();
		character.spriteName = cEventsManager.GetActiveEventDialogueSpriteName ();
		character.MakePixelPerfect ();
		// Each array holds {prize id, color}, and the color is 0, 1 or 2 for recipe slot 1, 2 or
		// 3.
		questPrizeIdAndColor = GetQuestMostNeededPrize ();
		chipPrizeIdAndColor = GetMostRequiredPrizeFromUpgradeId (UpgradeType.Chip);
		karmaPrizeIdAndColor = GetMostRequiredPrizeFromUpgradeId (UpgradeType.Karma);
		 
		// Builds names like "prize_jungle_7_1" from the id and the color.
		questPrizeSprite.spriteName = "prize_jungle_" + questPrizeIdAndColor [0] + "_" + questPrizeIdAndColor [1];
		ChipPrizeSprite.spriteName = "prize_jungle_"+ chipPrizeIdAndColor[0] + "_" + chipPrizeIdAndColor [1];
		PowerUpPrizeSprite.spriteName = "prize_jungle_"+ karmaPrizeIdAndColor[0] + "_" +   karmaPrizeIdAndColor [1] ;


		// Resets the dialog to the box view with all three choices clickable.
		NGUITools.SetActive (hiddenBoxPrize, false);
		NGUITools.SetActive (box, true);
		NGUITools.SetActive (okBtn, false);
		questPrizeBtn.GetComponent<BoxCollider> ().enabled = true;
		chipPrizeBtn.GetComponent<BoxCollider> ().enabled = true;
		karmaPrizeBtn.GetComponent<BoxCollider> ().enabled = true;
	}


	void Update()
	{
		SetTimerLabel ();
	}

	/// <summary>
	/// Returns {id, color} of the prize suggested by the needed pools.
	/// </summary>
	public int[] GetQuestMostNeededPrize()
	{
		int[] mostNeededPrize = new int[2];
		mPoolPrize neededPrize = cPool.GetPrizeFromNeededPools ();
		Debug.LogError(neededPrize.id);
		Debug.LogError(neededPrize.color);
		mostNeededPrize [0] = neededPrize.id;
		mostNeededPrize [1] = neededPrize.color;
		return mostNeededPrize;
	}

	/// <summary>
	/// Returns -1 when no upgrade in range is short of prizes. Otherwise returns the id of the
	/// upgrade with the smallest shortfall.
	/// </summary>
	public int GetSelectedUpgradeId(UpgradeType type)
	{
		int total = 0;
		int startIndex = 0, endIndex  = 0;
		// Chips cover ids 1..10.
		if (type == UpgradeType.Chip) {
			total = 10;
			startIndex = 1;
			endIndex = 10;
		} else if( type  == UpgradeType.Karma){
			total = 1;
			startIndex = 6;
			endIndex = 6;
			// Each later card revealed widens the range further, so every check runs.
			if (cQuestData.IsQuestCardRevealed (11)) {
				endIndex = 7;
				total = 2;
			}
			if(cQuestData.IsQuestCardRevealed (21)){
				endIndex = 8;
				total = 3;
			}
			if(cQuestData.IsQuestCardRevealed (31)){
				endIndex = 9;
				total = 4;
			}
			if(cQuestData.IsQuestCardRevealed (71)){
				endIndex = 10;
				total = 5 ;
			}
		}


		// Index i - startIndex keeps every shortfall of the range in slot order, with zero where
		// nothing is missing.
		int[] differenceById = new int[total]; 
		List<int> differenceArray = new List<int>();
		for (int i = startIndex; i <= endIndex ; i++) {
			mUpgradeState state = cUpgradesData.GetUpgrade (type,  i);
			int level = state.upgradelevel;
			mRecipe recipe = cData.GetRecipeForUpgrade (type, i, level);
			int prize1Collected = cPrizeData.GetCountForPrizeWithColor(gConstants.cJungleTableId, recipe.prize1,0);
			int prize2Collected = cPrizeData.GetCountForPrizeWithColor(gConstants.cJungleTableId, recipe.prize2,1);
			int prize3Collected = cPrizeData.GetCountForPrizeWithColor(gConstants.cJungleTableId, recipe.prize3,2);

			// Each slot counts only up to what it needs, so a surplus in one does not hide a
			// shortfall in another.
			int currentCollected = Mathf.Min (prize1Collected, recipe.prize1Count) + Mathf.Min (prize2Collected, recipe.prize2Count) + Mathf.Min (prize3Collected, recipe.prize3Count);
			int currentRequired = recipe.prize1Count + recipe.prize2Count + recipe.prize3Count;

			// Shortfall is required minus collected. For example, needing 3+2+1 with 2+2+0
			// collected gives 2.
			int difference = currentRequired - currentCollected;
			if (difference > 0) {
				differenceArray.Add (difference);
				differenceById [i - startIndex] = difference; 
			} else {
				differenceById [i - startIndex] = 0;
			}
		}

		if(differenceArray.Count == 0){
			return -1;
		}


		int minDifference = differenceArray [0];
		int selectedUpgradeId = 0;
		// Finds the smallest positive shortfall, meaning the upgrade closest to completion.
		for (int i = 0; i < differenceArray.Count; i++) {
			Debug.Log (differenceArray [i]);
			//if we have two chip and karmas with the same difference c=we will take the first one 
			//that is why we only increase if less than
			if(differenceArray[i] <minDifference){
				minDifference = differenceArray [i];
			}
		}

		// The first slot matching the minimum wins ties.
		for (int i = 0; i < differenceById.Length; i++) {
			if (differenceById [i] == minDifference) {
				selectedUpgradeId = i + startIndex;
				break;
			}

		}
		return selectedUpgradeId ;
	}

	/// <summary>
	/// Picks the recipe slot closest to complete, i.e. with the smallest positive shortfall, as
	/// {id, color}.
	/// </summary>
	public int[] GetMostRequiredPrizeFromUpgradeId(UpgradeType type)
	{
       
		int[] mostNeededPrize = new int[2];
		int upgradeId = GetSelectedUpgradeId (type);
		// With nothing short anywhere it falls back to prize 10 in color 2.
		if (upgradeId == -1) {
			mostNeededPrize [0] = 10;
			mostNeededPrize [1] = 2;
			return mostNeededPrize;
		}
	    if(upgradeId  ==0){
			// When no prizes at all are collected, it suggests the first recipe's slot-1 prize.
			if (cPrizeData.GetAllPrizesCount (gConstants.cJungleTableId) == 0) {
				mostNeededPrize [0] = cData.GetRecipeForUpgrade (type, 1, 1).prize1;
				mostNeededPrize [1] = 0;
				return mostNeededPrize;
			}
			mostNeededPrize [0] = 10;
			mostNeededPrize [1] = 2;
			return mostNeededPrize;
		}

		int level = cUpgradesData.GetUpgrade (type, upgradeId).upgradelevel;
		mRecipe recipeToLook = cData.GetRecipeForUpgrade (type, upgradeId, level);
		int prize1Collected = cPrizeData.GetCountForPrizeWithColor(gConstants.cJungleTableId, recipeToLook.prize1,0);
		int prize2Collected = cPrizeData.GetCountForPrizeWithColor(gConstants.cJungleTableId, recipeToLook.prize2,1);
		int prize3Collected = cPrizeData.GetCountForPrizeWithColor(gConstants.cJungleTableId, recipeToLook.prize3,2);

		int prize1Difference = recipeToLook.prize1Count - prize1Collected;
		int prize2Difference = recipeToLook.prize2Count - prize2Collected;
		int prize3Difference = recipeToLook.prize3Count - prize3Collected;

		//if prize1 is greater that means we dont need it
		if (prize1Difference <= 0) {
			if (prize2Difference <= 0) {
				mostNeededPrize [0] = recipeToLook.prize3;
				mostNeededPrize [1] = 2;
				return mostNeededPrize;
			} 
			if(prize3Difference  <= 0){
				mostNeededPrize [0] = recipeToLook.prize2;
				mostNeededPrize [1] = 1;
				return mostNeededPrize;
			}
			if(prize2Difference < prize3Difference){
				mostNeededPrize [0] = recipeToLook.prize2;
				mostNeededPrize [1] = 1;
				return mostNeededPrize;
			}
			mostNeededPrize [0] = recipeToLook.prize3;
			mostNeededPrize [1] = 2;
			return mostNeededPrize;
			 

		}
		//if prize1 is greater than zero 
		//if prize2 is zero then compare prize1 and prize3 since we dont need prize2 
		//if prize2 is zero and prize 3 is greater than prize1 then prize 1 is mostRequired
		//if prize2 is zero and prize 1 is greater than prize3 then prize 3 is mostRequire
		if (prize2Difference <= 0) {
			if(prize3Difference <=0){
				mostNeededPrize [0] = recipeToLook.prize1;
				mostNeededPrize [1] = 0;
				return mostNeededPrize;
			}
			if (prize1Difference < prize3Difference) {
				mostNeededPrize [0] = recipeToLook.prize1;
				mostNeededPrize [1] = 0;
				return mostNeededPrize;
			}
			mostNeededPrize [0] = recipeToLook.prize3;
			mostNeededPrize [1] = 2;
			return mostNeededPrize;
		} 
		//if prize 1 and 2 both are greater than zero 
		//prizeDifferenceSmall number will tell which prize has the smallest difference
		//in case if prize3 value is zero then it will not matter
		//just one of the prize 1 and 2 will be  returned in that case
		if (prize3Difference  <= 0) {
			if (prize2Difference < prize1Difference) {
				mostNeededPrize [0] = recipeToLook.prize2;
				mostNeededPrize [1] = 1;
				return mostNeededPrize;
			}
			mostNeededPrize [0] = recipeToLook.prize1;
			mostNeededPrize [1] = 0;
			return mostNeededPrize;
		}
	     	// All three slots are short. Ties prefer slot 1, then slot 2.
	     	int prizeDifferenceSmall = Mathf.Min (prize1Difference, Mathf.Min (prize3Difference, prize2Difference));
			if(prizeDifferenceSmall  == prize1Difference){
				mostNeededPrize [0] = recipeToLook.prize1;
				mostNeededPrize [1] = 0;
				return mostNeededPrize;
			}
			if(prizeDifferenceSmall  == prize2Difference){
				mostNeededPrize [0] = recipeToLook.prize2;
				mostNeededPrize [1] = 1;
				return mostNeededPrize;
			}
			mostNeededPrize [0] = recipeToLook.prize3;
		    mostNeededPrize [1] = 2;
			
		  return mostNeededPrize;

	}

	/// <summary>
	/// Locking the prize buttons stops a second reward while the hidden box spins.
	/// </summary>
	public void GetHiddenBoxPrize()
	{
		questPrizeBtn.GetComponent<BoxCollider> ().enabled = false;
		chipPrizeBtn.GetComponent<BoxCollider> ().enabled = false;
		karmaPrizeBtn.GetComponent<BoxCollider> ().enabled = false;
		hiddenBoxPrize.SetActive (true);
	}

	private void SetTimerLabel()
	{

		TimeSpan timerInterval =  cEventsManager.GetCurrentEventEndDate() - DateTime.Now;
		string time ;
		if (timerInterval.Days < 1) {
			time = String.Format("{0,2:D1}", timerInterval.Hours); 
			time += "h:" + String.Format("{0,2:D2}", timerInterval.Minutes);
			time += "m:" + String.Format("{0,2:D2}", timerInterval.Seconds);
			time += "s";

		} else {
			time  = String.Format("{0,2:D1}", timerInterval.Days); 
			time += "d:" + String.Format("{0,2:D2}", timerInterval.Hours);
			time += "h:" + String.Format("{0,2:D2}", timerInterval.Minutes);
			time += "m";

		}
		TimerLabel.text = time;
	}
}

/*
 * Runs a slot-machine screen as a static controller. OnOpen caches the scene's reference component
 * and resets the bet. SpinSlots charges the bet in gold bars or bucks and starts each reel with a
 * staggered delay. GiveSpinReward reads the sprite names shown in the three prize slots, picks a
 * payout from a fixed match table, credits it through cData and switches the header and win
 * animations. The bet fields are shared static state: UpdateBet and UpdateBetBucks set them, and
 * both the spin and the reward read them. slotRefs must be set by OnOpen, and prizeSlot1–3
 * assigned, before GiveSpinReward runs.
 */
using UnityEngine;
using DebugUtility;
using System.Collections.Generic;
using System;

public static class cSlot
{
	// if no prize is won, a small number of coins are returned rather
	// than giving the user nothing and frustrating them!
	const int SLOT_LOSE_COIN_REWARDS = 5;
	
	/// <summary>
	/// UpdateWinningStates has a branch for every value except prize. GiveSpinReward only awards
	/// Coins, bucks, potions, spinTokens and diamonds.
	/// </summary>
	public enum PrizeType : int {
		Coins,
		potions,
		bucks,
		goldbars,
		spinTokens,
		prize,
		diamonds
	}
	
	/// <summary>
	/// GiveSpinReward compares these tags by exact, case-sensitive string equality against
	/// UISprite.spriteName, so they must spell the sprite names exactly as the reel arrays below
	/// do.
	/// </summary>
	const string kTagCherry ="cherry";
	const string kTagSeven ="777";
	const string kTagLemon ="lemon";
	const string kTagWatermelon="waterMelon";
	const string kTagBell="bell";
	const string kTagGrapes="grapes";
	const string kTagBar="bar";
	
	
	
	
	
	static mPoolPrize winningPrize;
	
	/// <summary>
	/// Assigned on each winning branch of GiveSpinReward and left untouched on a loss, so after a
	/// losing spin it still holds the previous win's type.
	/// </summary>
	public static PrizeType currentPrizeType;
	
	public static pSlotMachineReferences slotRefs = null;
	
	// this is the 3 prize which is won.
	public static GameObject prizeSlot1 = null;	
	public static GameObject prizeSlot2 = null;
	public static GameObject prizeSlot3 = null;

	/// <summary>
	/// UpdateBet and UpdateBetBucks read these as tiers 1–3. A value above 3 is reset to 1, and a
	/// value of 1 or less is treated as tier 1 without being changed.
	/// </summary>
	public static int betGoldFactorIndex = 1;
	public static int betBucksFactorIndex = 1;
	 
	 /// <summary>
	 /// betFactor multiplies every prize in GiveSpinReward except the consolation coins. betAmount
	 /// is what SpinSlots deducts from the selected currency. The defaults match gold-bar tier 1.
	 /// </summary>
	 public static int betFactor = 1;
	 public static int betAmount = 10;
	 
	 /// <summary>
	 /// Set by SpinSlots once the bet is charged and cleared at the start of GiveSpinReward. While
	 /// it is true, new spins and the pay table are refused.
	 /// </summary>
	 public static bool isSpinning = false;
	 
	 /// <summary>
	 /// Chooses which balance SpinSlots checks and charges: gold bars when true, Dollars when
	 /// false.
	 /// </summary>
	 public static bool isGoldBarSelected = true;
	 
	 static int counter = 1;
	 
	/// <summary>
	/// Each reel lists 20 symbols. 777 and bar appear once per reel, and cherry appears five, two
	/// and three times on reels 1, 2 and 3.
	/// </summary>
	public static string[] reelItems_1 = new string[] {
		"cherry", "777", "waterMelon", "grapes", "cherry", "lemon", "bell", "waterMelon", "cherry", "lemon",
		"grapes", "lemon", "cherry", "bell", "waterMelon", "bar", "cherry", "grapes", "waterMelon", "bell"
	};
	public static string[] reelItems_2 = new string[] {
		"cherry", "lemon", "grapes", "waterMelon", "bell", "lemon", "waterMelon", "grapes", "bell", "lemon",
		"cherry", "lemon", "waterMelon", "bar", "bell", "777", "lemon", "waterMelon", "bell", "grapes"
	};
	public static string[] reelItems_3 = new string[] {
		"cherry", "bell", "lemon", "waterMelon", "cherry", "grapes", "lemon", "waterMelon", "bell", "bar",
		"lemon", "777", "bell", "waterMelon", "lemon", "cherry", "lemon", "waterMelon", "bell", "lemon"
	};
	
	/// <summary>
	/// OnOpen appends all three arrays on every call, and nothing in this class clears the list, so
	/// its count grows by three per open.
	/// </summary>
	public static List<string[]> reelsList = new List<string[]>();
	 
	#region State Transitions
	// Use this for initialization
	public static void OnOpen ()
	{	
		
		reelsList.Add(reelItems_1);
		reelsList.Add(reelItems_2);
		reelsList.Add(reelItems_3);

		// lets set the static reference once so we don't have to do the expensive find again and again.
		GameObject slotRefParent = GameObject.Find("UISlotReferences");
		// GameObject.Find only returns active objects, so the reference object must be active when
		// OnOpen runs or the GetComponent call throws.
		slotRefs = slotRefParent.GetComponent<pSlotMachineReferences>();
		
		// Restores gold-bar tier 1 (factor 1, cost 10) on every open, whatever bet was chosen in
		// an earlier visit.
		betGoldFactorIndex = 1;
		betBucksFactorIndex = 1;
		
		betFactor = 1;
	 	betAmount = 10;
		
		isGoldBarSelected = true;
		
		// RefreshLabels writes nothing unless cUI.activeId is already slotMachine, so the UI id
		// must be switched before OnOpen is called.
		RefreshLabels();
	 	// Kept disabled until AnimateHandle enables it on the first pull.
	 	slotRefs.handleAnimation.enabled = false;
		
		// change audio state
		cAudio.UpdateMusicVolumeSlotScene(true);

		// hide the loading view when this view appears.
		cLoadingView.Hide();

        // Runs after slotRefs is assigned, since it walks slotRefs.reels.
        SetSlotsPositions();
		// Clears win titles, boxes and slot highlights left from a previous visit.
		SetNormalHeader();
		
		UpdateWatchVideoButtonState();
		
		Resources.UnloadUnusedAssets();
		
		Dictionary<string, object> analyticsData = new Dictionary<string, object>();
        analyticsData.Add("Goldbars", cMasterPrefs.Instance.GoldBars.ToString());
        cAnalyticsInterface.UIOpen("Slots UI Open", analyticsData);
		
	}
	
	public static void UpdateNewsFeed () {
		// Shown only when the player has fewer than 45 gold bars and a video ad can be played; the
		// watch-video button below uses the same condition.
		if (cMasterPrefs.Instance.GoldBars < 45 && cAdsManager.Instance.isVideoAdsAvailable()) {
            slotRefs.newsFeed.SetActive(true);
		} else {
			slotRefs.newsFeed.SetActive(false);
		}
	}
	
	public static void UpdateWatchVideoButtonState () 
	{
		if (cMasterPrefs.Instance.GoldBars < 45 && cAdsManager.Instance.isVideoAdsAvailable()) { 
			NGUITools.SetActive(slotRefs.watchVideoBtn, true);
		} else {
			NGUITools.SetActive(slotRefs.watchVideoBtn, false);
		}
	}
	
	public static void OnClose ()
	{	
		// change audio state
		cAudio.UpdateMusicVolumeSlotScene(false);
	}
	
	public static void ShowMoreGoldBarsRequired() 
	{
		// The tween is reset and replayed each time, so the dialog scales in from its start pose
		// on every show, not only the first.
		TweenScale tween = slotRefs.moreGoldBarDlg.GetComponent<TweenScale>();
		NGUITools.SetActive(slotRefs.moreGoldBarDlg, true);
		tween.Reset();
		tween.Play (true);
		// add the blocker
		NGUITools.SetActive(slotRefs.touchBlocker, true);
	}
	
	/// <summary>
	/// Unlike the gold-bar dialog, this one appears without a scale tween.
	/// </summary>
	public static void ShowMoreBucksRequired() 
	{
		// add the blocker
		NGUITools.SetActive(slotRefs.touchBlocker, true);
		NGUITools.SetActive(slotRefs.moreBuckBarDlg, true);
	}
	
	public static void HideMorePartyBucksDialog() {
		// remove the blocker
		NGUITools.SetActive(slotRefs.touchBlocker, false);
		NGUITools.SetActive(slotRefs.moreBuckBarDlg, false);
	}
	
	
	public static void HideMoreGoldBarDialog() {
		// remove the blocker
		NGUITools.SetActive(slotRefs.touchBlocker, false);
		NGUITools.SetActive(slotRefs.moreGoldBarDlg, false);
	}
	
	
	public static void ShowDiamondDialog(int count) 
	{
		// The number itself goes into the separate diamondCounLbl; this text only switches between
		// singular and plural, e.g. count 1 gives "Diamond." and count 5 gives "Diamonds.".
		if (count > 1) {
			slotRefs.diamondlbl.text = "You Won     Diamonds.";
		} else {
			slotRefs.diamondlbl.text = "You Won     Diamond.";
		}
		slotRefs.diamondCounLbl.text = count.ToString();
		// add the blocker
		NGUITools.SetActive(slotRefs.touchBlocker, true);
		NGUITools.SetActive(slotRefs.diamondDlg, true);
	}	
	
	public static void HideDiamonddialog() 
	{
		// remove the blocker
		NGUITools.SetActive(slotRefs.touchBlocker, false);
		NGUITools.SetActive(slotRefs.diamondDlg, false);
	}
	
	#endregion
	
	/// <summary>
	/// Each reel component resets itself to its starting sprites.
	/// </summary>
	static void SetSlotsPositions() {
        for(int i = 0; i < slotRefs.reels.Length; i++)
        {
            slotRefs.reels[i].GetComponent<eRotateReel>().SetStartSprites();
        }
    }
	
	/// <summary>
	/// Animates the handle.
	/// </summary>
	public static void AnimateHandle() 
	{
		// unobserve the animation events and animate
		if (!slotRefs.handleAnimation.enabled) {
			slotRefs.handleAnimation.enabled = true;
		}
		slotRefs.handleAnimation.Reset ();
	}
	
	/// <summary>
	/// Spins the slots.
	/// </summary>
	public static void SpinSlots() 
	{
		// Refreshes first so the balances shown are current even if the spin is refused below.
		RefreshLabels();
		
		// A press during a spin only refreshes the labels.
		if (!isSpinning) {
			
			SetNormalHeader();
	 		
			// Only the selected currency is checked. Too little shows a dialog and returns before
			// anything is charged, leaving isSpinning false.
			if (cMasterPrefs.Instance.GoldBars < betAmount && isGoldBarSelected) 
			{
				ShowMoreGoldBarsRequired();
				return;
				
			} 
			if (cMasterPrefs.Instance.Dollars < betAmount && !isGoldBarSelected) {
				ShowMoreBucksRequired();
				return;
			}
				
				// Set before charging so a second press cannot charge twice; GiveSpinReward clears
				// it.
				isSpinning = true;
				// disable video ads button
				slotRefs.watchVideoBtnCollider.enabled = false;
				// disable buttons after pressing the spin button
				DisableButtons();
				// enable the rotate audio
				if (cMasterPrefs.Instance.AfxSoundOn) {
					NGUITools.SetActive(cAudio.references.ReelRolling, true);
				}
				if (isGoldBarSelected) {
					cMasterPrefs.Instance.GoldBars -= betAmount;
				} else {
					cMasterPrefs.Instance.Dollars -= betAmount;
				}
				
				RefreshLabels();
				
				
				// Delays grow by 0.5 per reel, so with three reels StartSpin gets start times 3.0,
				// 3.5 and 4.0. Each reel also gets its own random spin time between 7 and 10.
				float startTime = 3.0f;
				for(int i=0; i<slotRefs.reels.Length; i++)
				{
					// get a random time for the reel rotation
					float spinTime = UnityEngine.Random.Range(7.0f,10.0f);
					slotRefs.reels[i].GetComponent<eRotateReel>().StartSpin(spinTime,startTime);
					startTime = startTime + 0.5f;
				}
	
				cLeaderboards.ValidateSlotAchievement();
		} 
	}
	
	// give the winning or non winning prizes after spin is confirmed
	public static void GiveSpinReward() 
	{
		// The result comes from the sprite names currently shown on the three prize slot objects.
		// Each object needs a UISprite, and all three must be assigned before this runs.
		string prizeSlot1Name = prizeSlot1.GetComponent<UISprite>().spriteName;
		string prizeSlot2Name = prizeSlot2.GetComponent<UISprite>().spriteName;
		string prizeSlot3Name = prizeSlot3.GetComponent<UISprite>().spriteName;

		// eval and give the user his prize in the stopped slots.
		
		UpdateWatchVideoButtonState();
		
		// The spin state is cleared and the buttons re-enabled before the payout is evaluated, so
		// even the three-lemon early return leaves the machine usable.
		isSpinning = false;
		
		// enable video ads button
		slotRefs.watchVideoBtnCollider.enabled = true;
		
		// after all three slots stopped rotation re-enable the buttons back to normal.
		EnableButtons();
		
		// Triples pay, times betFactor: cherry 50 bucks, grapes 2000 coins, bell 5 potions,
		// watermelon 5 diamonds, bar 500 bucks, 777 10000 coins. For example, three 777 at factor
		// 4 give 40000 coins.
		bool isWin = false;
		
		// all three slots matched 
		if ( prizeSlot1Name ==  prizeSlot2Name && prizeSlot1Name ==  prizeSlot3Name) 
		{
			// Three lemons return at once: no prize, no consolation coins, no header change and no
			// win effects.
			if ( prizeSlot1Name == kTagLemon) 
			{
				return;
				
			} else if (prizeSlot1Name == kTagCherry) {
				
				isWin = true;
				slotRefs.WinPrizeLabel.text =  (50 * betFactor).ToString() + "\nParty Bucks";
				UpdateWinningStates (50 * betFactor, PrizeType.bucks);
				
				currentPrizeType = PrizeType.bucks;
			} else if (prizeSlot1Name == kTagGrapes) {
				
				isWin = true;
				slotRefs.WinPrizeLabel.text =  (2000 * betFactor).ToString() + "\nCoins";
				UpdateWinningStates(2000 * betFactor, PrizeType.Coins);
				
				currentPrizeType = PrizeType.Coins;
			} else if (prizeSlot1Name == kTagBell) {
				
				isWin = true;
				slotRefs.WinPrizeLabel.text =  (5 * betFactor).ToString() + "\nKarma potions";
				UpdateWinningStates(5 * betFactor, PrizeType.potions);
				currentPrizeType = PrizeType.potions;
				
			} else if (prizeSlot1Name == kTagWatermelon) {
				
				isWin = true;
			
				// Watermelon plays this extra sound on top of the level-up and applause sounds
				// that every triple plays below.
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				slotRefs.WinPrizeLabel.text =  (5 * betFactor).ToString() + "\nDiamonds";
				UpdateWinningStates(5 * betFactor, PrizeType.diamonds);
				
				// show the win animation
				 NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				 NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				currentPrizeType = PrizeType.diamonds;	
				
			} else if (prizeSlot1Name == kTagBar) {
				
				isWin = true;
				
				slotRefs.WinPrizeLabel.text =  (500 * betFactor).ToString() + "\nParty Bucks";
				UpdateWinningStates(500 * betFactor , PrizeType.bucks);
				currentPrizeType = PrizeType.bucks;
			} else if (prizeSlot1Name == kTagSeven) {
				
				isWin = true;
				slotRefs.WinPrizeLabel.text =  (10000 * betFactor).ToString() + "\nCoins";
				UpdateWinningStates(10000 * betFactor, PrizeType.Coins);
				currentPrizeType = PrizeType.Coins;
			}

			// lets give a big win effect in this case
			PlayBigWinEffect();

			// Every non-lemon triple reaches these sounds and highlights all three slots.
			cAudio.PlaySound(cAudio.Sound.levelUp);
			cAudio.PlaySound(cAudio.Sound.applause);
			
			// show the win animation
			NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
			NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
			NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
			
			
		} else if (prizeSlot1Name == prizeSlot2Name && prizeSlot1Name == kTagCherry) {
			
			//slot1 and slot2 match
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				// Pairs are tested before single symbols: cherry pairs pay 1 diamond and grape
				// pairs pay 3 spin tokens, times betFactor. For example, cherry, cherry, grapes
				// pays 1 diamond, not the 25-coin mixed prize. A pair of any other symbol falls
				// through to the single-symbol branches or the consolation.
				slotRefs.WinPrizeLabel.text =  (1 * betFactor).ToString() + "\nDiamond";
				UpdateWinningStates(1 * betFactor, PrizeType.diamonds);
				
				// show the win animation
				 NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				 NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				currentPrizeType = PrizeType.diamonds;	
				
		} else if (prizeSlot1Name == prizeSlot2Name && prizeSlot1Name == kTagGrapes) {
				
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				slotRefs.WinPrizeLabel.text =  (3 * betFactor).ToString() + "\nSpin Tokens";
				UpdateWinningStates(3 * betFactor, PrizeType.spinTokens);
				
				// show the win animation
				 NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				 NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				currentPrizeType = PrizeType.spinTokens;		 
			
		} else if (prizeSlot1Name == prizeSlot3Name && prizeSlot1Name == kTagCherry) {
			
			// slot1 and slot3 match
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				slotRefs.WinPrizeLabel.text =  (1 * betFactor).ToString() + "\nDiamond";
				UpdateWinningStates(1 * betFactor, PrizeType.diamonds);
				
				// show the win animation
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
				currentPrizeType = PrizeType.diamonds;	
				
		} else if (prizeSlot1Name == kTagGrapes && prizeSlot3Name == kTagGrapes) {
				
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				slotRefs.WinPrizeLabel.text =  (3 * betFactor).ToString() + "\nSpin Tokens";
				UpdateWinningStates(3 * betFactor, PrizeType.spinTokens);
				
				// show the win animation
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
				currentPrizeType = PrizeType.spinTokens;	
				
		} else if (prizeSlot2Name == prizeSlot3Name && prizeSlot3Name == kTagCherry) {
			
			//  slot2 and slot3 match
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				slotRefs.WinPrizeLabel.text =  (1 * betFactor).ToString() + "\nDiamond";
				UpdateWinningStates(1 * betFactor, PrizeType.diamonds);
				
				// show the win animation
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
				currentPrizeType = PrizeType.diamonds;	
				
		} else if (prizeSlot2Name == kTagGrapes && prizeSlot3Name == kTagGrapes) {
				
				isWin = true;
				
				cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				slotRefs.WinPrizeLabel.text =  (3 * betFactor).ToString() + "\nSpin Tokens";
				UpdateWinningStates(3 * betFactor, PrizeType.spinTokens);
				
				// show the win animation
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
				currentPrizeType = PrizeType.spinTokens;	
			
		} else if ( prizeSlot1Name == kTagCherry || prizeSlot2Name == kTagCherry || prizeSlot3Name == kTagCherry) {

			// Coins
				
				isWin = true;
			
			// Every cherry pair and grape pair is caught above, so this branch holds exactly one
			// cherry and at most one grape. For example, cherry, grapes, bell pays 25 × betFactor
			// coins and highlights slots 1 and 2; cherry, bell, bar pays 15.
			cAudio.PlaySound(cAudio.Sound.slotWinHigh);
				
				// grapes will give two times.
				if (prizeSlot1Name == kTagGrapes || prizeSlot2Name == kTagGrapes || prizeSlot3Name == kTagGrapes ) 
				{
					
					slotRefs.WinPrizeLabel.text =  (25 * betFactor).ToString() + "\nCoins";
					UpdateWinningStates (25 * betFactor,PrizeType.Coins);
					if (prizeSlot1Name == kTagCherry ||prizeSlot1Name == kTagGrapes ) 
					{
						NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
					}
					if (prizeSlot2Name == kTagCherry ||prizeSlot2Name == kTagGrapes ) 
					{
						NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
					}
					if (prizeSlot3Name == kTagCherry ||prizeSlot3Name == kTagGrapes ) 
					{
						NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
					}
					
				} else {
					
					// no grapes available.
					slotRefs.WinPrizeLabel.text =  (15 * betFactor).ToString() + "\nCoins";
					UpdateWinningStates(15 * betFactor, PrizeType.Coins);
					// With exactly one cherry, only one of these highlights can apply.
					if (prizeSlot1Name == kTagCherry) 
					{
						NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
					} else if (prizeSlot2Name == kTagCherry) 
					{
						NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
					} else if (prizeSlot3Name == kTagCherry) 
					{
						NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
					}
					
				}
			
			currentPrizeType = PrizeType.Coins;			
				
		} else if (prizeSlot1Name == kTagGrapes || prizeSlot2Name == kTagGrapes || prizeSlot3Name == kTagGrapes) {

			isWin = true;

			// Reached with exactly one grape and no cherry; it pays 15 × betFactor coins and
			// highlights that one slot.
			cAudio.PlaySound(cAudio.Sound.slotWinHigh);
			
			slotRefs.WinPrizeLabel.text =  (15 * betFactor).ToString() + "\nCoins";
			UpdateWinningStates(15 * betFactor, PrizeType.Coins);
			if (prizeSlot1Name == kTagGrapes) 
			{
				NGUITools.SetActive(slotRefs.winningSlotAnimation_1, true);
			} else if (prizeSlot2Name == kTagGrapes) 
			{
				NGUITools.SetActive(slotRefs.winningSlotAnimation_2, true);
			} else if (prizeSlot3Name == kTagGrapes) 
			{
				NGUITools.SetActive(slotRefs.winningSlotAnimation_3, true);
			}
			currentPrizeType = PrizeType.Coins;			

		} else {

			// If the user got no match, then mollify them with a small reward
			
			cData.AddCoins (SLOT_LOSE_COIN_REWARDS);	
			
			// UpdateWinningStates is not called on a loss, so the coin label's tween is picked
			// here for the pulse.
			currentScaleAnim = slotRefs.lblCoins.gameObject.GetComponent<TweenScale>();
			
			PlayLabelAddAnim();
			RefreshLabels();
			
			isWin = false;
			
		}
		
		// set the header label 
		if (isWin) {
			
			// Only wins swap the header and play the stars; losses keep the normal title that
			// SpinSlots set.
			NGUITools.SetActive(slotRefs.normalTitle, false);
			slotRefs.winTitle.SetActive(true);
			
			// increase the used count
			cMasterPrefs.Instance.SlotWinUsedCount++;
			
			NGUITools.SetActive(slotRefs.winningBoxes, true);
			// the stars fly to the won counter, which then shows the new stock
			PlayStarAnim();
		} 
	}
	/// <summary>
	/// Points at the tween on the label of the currency last awarded. It is null until the first
	/// reward, and GiveSpinReward only plays it on a loss.
	/// </summary>
	static TweenScale currentScaleAnim = null;
	public static void PlayLabelAddAnim() {
		if (currentScaleAnim != null) {
			currentScaleAnim.Reset();
			currentScaleAnim.enabled = true;
		}
	}
	
	
	private static void PlayBigWinEffect() 
	{
		cFireworks.isSlotFireWork = true;
		cFireworks.StartFireworks();
	}
	
	
	/// <summary>
	/// Credits the amount through cData, sets the matching header and icon sprites, and picks the
	/// label tween. Diamonds also open the diamond dialog. PrizeType.prize has no branch, so it
	/// only updates winningLabel and the star animator.
	/// </summary>
	static void UpdateWinningStates(int amount, PrizeType type) {
		
		slotRefs.winningLabel.text = amount.ToString();
		
		if (type == PrizeType.bucks) 
		{
			cData.AddDollars(amount);
			UpdateWinHeaderSprite("win_bucks");
			slotRefs.winningSmallSprite.spriteName = "Icon_buck_small";
			currentScaleAnim = slotRefs.lblBucks.gameObject.GetComponent<TweenScale>();
		} else if (type == PrizeType.Coins) 
		{
			cData.AddCoins(amount);
			UpdateWinHeaderSprite("win_Coins");
			slotRefs.winningSmallSprite.spriteName = "Icon_coin_small";
			currentScaleAnim = slotRefs.lblCoins.gameObject.GetComponent<TweenScale>();
		}  else if (type == PrizeType.goldbars) 
		{
			cData.AddGoldbars(amount);
			UpdateWinHeaderSprite("win_goldbars");
			slotRefs.winningSmallSprite.spriteName = "Icon_goldBar_Small";
			currentScaleAnim = slotRefs.lblGoldBars.gameObject.GetComponent<TweenScale>();
		} 
		else if (type == PrizeType.potions) 
		{
			cData.AddPotions(amount);
			UpdateWinHeaderSprite("Win_potions");
			slotRefs.winningSmallSprite.spriteName = "Icon_potion_small";
			currentScaleAnim = slotRefs.lblPotion.gameObject.GetComponent<TweenScale>();
		} else if (type == PrizeType.spinTokens) 
		{
			cData.AddSpinTokens(amount);
			UpdateWinHeaderSprite("win_spinTokens");
			slotRefs.winningSmallSprite.spriteName = "Icon_spinToken_small";
			currentScaleAnim = slotRefs.lblTokens.gameObject.GetComponent<TweenScale>();
		} else if (type == PrizeType.diamonds) 
		{
			cData.AddDiamond(amount);
			UpdateWinHeaderSprite("Win_Diamond");
			slotRefs.winningSmallSprite.spriteName = "Icon_diamond_small";
			currentScaleAnim = slotRefs.lblDiamonds.gameObject.GetComponent<TweenScale>();
			ShowDiamondDialog(amount);
		}
		
		slotRefs.starAnimator.SetWinAwardType(type);
		
		// MakePixelPerfect resizes the sprite to its native size after the sprite change, since
		// the icons differ in size.
		slotRefs.winningSmallSprite.MakePixelPerfect();
		
	}

    /// <summary>
    /// Plays the star anim.
    /// </summary>
	public static void PlayStarAnim() 
	{
		slotRefs.starAnimator.PlayStarAnim ();
	}
	
	/// <summary>
	/// Both win boxes get the same sprite and are resized to its native size.
	/// </summary>
	static void UpdateWinHeaderSprite (string sprite) {

		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxLeft.spriteName  = sprite;
		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxRight.spriteName  = sprite;

        slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxLeft.MakePixelPerfect();
        slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().winBoxRight.MakePixelPerfect();
	}
	
	/// <summary>
	/// Called on open and before each spin so highlights and win titles from the previous result
	/// are cleared.
	/// </summary>
	static void SetNormalHeader() {

		slotRefs.winTitle.GetComponent<SlotMachineWInAnimation>().resetStates();
		
		NGUITools.SetActive(slotRefs.winningBoxes, false);
		NGUITools.SetActive(slotRefs.winningSlotAnimation_1, false);
		NGUITools.SetActive(slotRefs.winningSlotAnimation_2, false);
		NGUITools.SetActive(slotRefs.winningSlotAnimation_3, false);
		NGUITools.SetActive(slotRefs.normalTitle, true);
		NGUITools.SetActive(slotRefs.winTitle, false);
		
		slotRefs.winningLabel.text = "00"; 
		
	}
	
	
	private  static void DisableButtons() 
	{
		// The pay table button is locked along with the bet and spin buttons until GiveSpinReward
		// calls EnableButtons.
		slotRefs.betGoldBarsButton.isEnabled = false;
		slotRefs.betBucksButton.isEnabled = false;
		slotRefs.spinButton.isEnabled = false;
		
		slotRefs.payTableBtn.isEnabled = false;
	}
	
	private  static void EnableButtons() 
	{
		slotRefs.betGoldBarsButton.isEnabled = true;
		slotRefs.betBucksButton.isEnabled = true;
		slotRefs.spinButton.isEnabled = true;
		
		slotRefs.payTableBtn.isEnabled = true;
	}
	
	// changes the label with the latest number
	public static void RefreshLabels( ) 
	{
		// ignore any change if player is not on the slots scene.
		if (cUI.activeId == cUI.UI.slotMachine && slotRefs != null && slotRefs.lblDiamonds != null) {
			// Nothing is written unless the slot UI is active and its references exist, so other
			// screens can call this without checks.
			slotRefs.lblDiamonds.text = cMasterPrefs.Instance.Diamonds.ToString();
			slotRefs.lblCoins.text = cMasterPrefs.Instance.Coins.ToString();
			slotRefs.lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
			slotRefs.lblPotion.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
			
			slotRefs.lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
			slotRefs.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString();
			
			slotRefs.lblBetFactorCountMachine.text = betFactor.ToString();
			slotRefs.lblBetAmount.text = betAmount.ToString();
		}
	}
	
	/// <summary>
	/// Updates the bet.
	/// </summary>
	public static void UpdateBet() 
	{
		
		// Gold tiers: index 1 gives factor 1 for 10 bars, 2 gives factor 2 for 20, and 3 gives
		// factor 4 for 40. An index of 4 or more wraps to 1. The index itself is not advanced
		// here.
		if (betGoldFactorIndex > 3) {
			betGoldFactorIndex = 1;
			
			
			betFactor	= 1	;
			betAmount	= 10;
			
		} else if (betGoldFactorIndex == 3) {
			
			betFactor	= 4	;
			betAmount	= 40;
			

		} else if (betGoldFactorIndex == 2) {
			
			betFactor	= 2	;
			betAmount	= 20;
			

		} else if (betGoldFactorIndex <= 1) {
			
			betFactor	= 1	;
			betAmount	= 10 ;
			
		}
		
		slotRefs.lblBetFactorCountMachine.text = betFactor.ToString();
		slotRefs.lblBetAmount.text = betAmount.ToString();
		
		slotRefs.betMode.spriteName = "Icon_goldBar_Small";
		slotRefs.betModeTotal.spriteName = "Icon_goldBar_Small";
		
		// Switching from bucks updates the mode and refreshes the labels; staying on gold skips
		// the refresh.
		if (!isGoldBarSelected) {
			isGoldBarSelected = true;
			RefreshLabels();
		}
		
	}
	
	/// <summary>
	/// Updates the bet.
	/// </summary>
	public static void UpdateBetBucks() 
	{
		
		// Bucks tiers cost half the gold prices for the same factor: 5, 10 and 20 for factors 1, 2
		// and 4.
		if (betBucksFactorIndex > 3) {
			betBucksFactorIndex = 1;
			
			betFactor	= 1	;
			betAmount	= 5 ;
			

		} else if (betBucksFactorIndex == 3) {
			
			betFactor	= 4	;
			betAmount	= 20;
			

		} else if (betBucksFactorIndex == 2) {
			
			betFactor	= 2	;
			betAmount	= 10;
			

		} else if (betBucksFactorIndex <= 1) {
			
			betFactor	= 1	;
			betAmount	= 5 ;
		}
		
		slotRefs.lblBetFactorCountMachine.text = betFactor.ToString();
		slotRefs.lblBetAmount.text = betAmount.ToString();
		
		slotRefs.betMode.spriteName		= "Icon_buck_small";
		slotRefs.betModeTotal.spriteName	= "Icon_buck_small";
		
		// Switching from gold bars makes SpinSlots check and charge Dollars from now on.
		if (isGoldBarSelected) {
			isGoldBarSelected = false;
			RefreshLabels();
		}
	}
	
	
	private static void UpdateTableSpecificTextures()
	{
	}
	
	// Show Pay Guide for the slot machine.
	public static void ShowPayTableDlg()  {
		// The pay table opens only between spins; hiding it below is always allowed.
		if (!isSpinning) {
			slotRefs.payTableDlgController.ShowPayTableDlg();
		}
	}
	
	// Hide Pay Guide for the slot machine.
	public static void HidePayTableDlg()  {
		slotRefs.payTableDlgController.HidePayTableDlg();
	}

    // comming soon on the machine
	public static void HighlightComingSoon()  {
		// Reset and Play(true) restart the highlight from its start every time it is triggered.
		slotRefs.comingSoonAnim.Reset();
		slotRefs.comingSoonAnim.enabled = true;
		slotRefs.comingSoonAnim.Play(true);
	}

		
	
	/// <summary>
	/// Starts the simulation.
	/// </summary>
	private static void StartSimulation(bool isWin,string prize , string prizeSlot1Name, string prizeSlot2Name ,string prizeSlot3Name) 
	{
	}
}

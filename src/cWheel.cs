/*
 * Runs the spin-the-wheel screen. OnOpen binds the scene's reference and settings components.
 * DoSpin spends a token, picks a weighted slot and a stop angle, and StartSpin precomputes a
 * two-phase slowdown and pre-rotates the wheel to match. Each SpinWheel call then advances the
 * rotation by Time.deltaTime until both phases end, and ShowPrizeDialog awards the slot. All state
 * is static, so OnOpen must run before the other calls, and the spinOn and dialogOn flags gate
 * SpinWheel until AwardAnimComplete or one of the dialog-close methods clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class cWheel
{
	/// <summary>
	/// Tuning values read by StartSpin and SpinWheel: speeds, decelerations and the audio tick
	/// spacing.
	/// </summary>
	public static pWheelSettings settings;
	public static Transform standardWheelTransform = null;
	/// <summary>
	/// Scene references bound by OnOpen and cleared by OnClose; most methods dereference it without
	/// a null check.
	/// </summary>
	private static pUIGrandWheelReferences refs;

	public static bool spinOn;
	public static float spinStartTime;
	public static Transform spinTransform;
	/// <summary>
	/// Angle the wheel should rest at when both phases finish, chosen by DoSpin inside the winning
	/// slot.
	/// </summary>
	public static float spinStopAngle;
	public static float spinDecelDistance;
	public static float spinDecelTime;
	public static float spinCoastDecelDistance;
	public static float spinCoastDecelTime;
	public static float spinLastAudioTickDistance;
	/// <summary>
	/// Accumulated rotation of all frames; the audio tick logic compares against its negation.
	/// </summary>
	public static float spinDistance;
	public static mWheelSlot winningSlot;
	public static bool dialogOn;
	/// <summary>
	/// Objects shown for the current dialog, collected by Activate so DeactivateDialog can hide
	/// them together.
	/// </summary>
	public static List<GameObject> dialogDeactivation;
	public static bool initialized;
	static mPoolPrize winningPrize;
	static GameObject box;


	public static void OnOpen( GameObject wheelKit)
	{
		// Requires a child named UIGrandWheelReferences; if it is missing, FindChild yields null
		// and .gameObject throws.
		GameObject wheelObj = wheelKit.transform.FindChild( "UIGrandWheelReferences").gameObject;
		refs = wheelObj.GetComponent<pUIGrandWheelReferences>();
		settings = wheelObj.GetComponent<pWheelSettings>();

		cUI.DeactivateList( refs.defaultDeactivationList);

		standardWheelTransform = refs.imgWheelSpinner.transform;

		RefreshLabels();

		// SpinWheel does nothing until this is set, so the references above must be bound first.
		initialized = true;
		Resources.UnloadUnusedAssets();
		cLoadingView.Hide();

		generateCloud();

		UpdateNewsFeed();

		Dictionary<string, object> analyticsParams = new Dictionary<string,object>();
		analyticsParams.Add( "Tokens" ,cMasterPrefs.Instance.SpinTokens.ToString() );
		cAnalyticsInterface.UIOpen("Spin Wheel UI Open", analyticsParams);
	}
	public static void UpdateNewsFeed()
	{
		// Exactly one of the three news-feed panels ends up active. Logged-out users see the video
		// panel only with zero tokens and an ad ready, otherwise the Facebook panel; logged-in
		// users see video with fewer than 3 tokens and an ad ready, otherwise the spin slot panel.
		// For example, logged in with 2 tokens and no ad shows the spin slot.
		if(!cFBStateManager.IsUserLoggedIn())
		{
			if(cMasterPrefs.Instance.SpinTokens == 0 && cAdsManager.Instance.isVideoAdsAvailable())
			{
				refs.newsFeedVideo.SetActive(true);
				refs.newsFeedFacebook.SetActive(false);
				refs.newsFeedSpinSlot.SetActive(false);
			}
			else{
				refs.newsFeedFacebook.SetActive(true);
				refs.newsFeedVideo.SetActive(false);
				refs.newsFeedSpinSlot.SetActive(false);
			}
		}
		else
		{
			if(cMasterPrefs.Instance.SpinTokens < 3 && cAdsManager.Instance.isVideoAdsAvailable())
			{
				refs.newsFeedVideo.SetActive(true);
				refs.newsFeedFacebook.SetActive(false);
				refs.newsFeedSpinSlot.SetActive(false);
			}
			else{
				refs.newsFeedSpinSlot.SetActive(true);
				refs.newsFeedFacebook.SetActive(false);
				refs.newsFeedVideo.SetActive(false);
			}
		}

	}

	private static void generateCloud()
	{

	}


	private static void RefreshLabels()
	{
		// Guarded because RefreshTokenDisplay-style callers may arrive after OnClose has cleared
		// refs.
		if(refs != null)
		{
			refs.lblSpinTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
			refs.lblCoins.text = cMasterPrefs.Instance.Coins.ToString();
			refs.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString();
			refs.lblPotions.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
			refs.lblGoldBar.text = cMasterPrefs.Instance.GoldBars.ToString();
			refs.lblDiamond.text = cMasterPrefs.Instance.Diamonds.ToString();
		}
	}

	private static void UpdateHeaderFooterTextures()
	{
		// Only the jungle table changes anything here; ocean and unknown ids leave the header and
		// footer as they are.
		switch(cMasterPrefs.Instance.TableId)
		{
		case gConstants.cOceanTableId:
			break;
		case gConstants.cJungleTableId:
			refs.jungleHeaderFooterParent.SetActive(true);
			refs.oceanHeaderFooterParent.SetActive(false);
			break;
		default:
			break;
		}
	}

	private static void UpdateTableSpecificTxtrs()
	{
		string btnSpriteName = string.Empty;
		string btnClosespriteName = string.Empty;
		string swipeTxtrName = string.Empty;
		string tokenTxtrName = string.Empty;
		string getMoreInfoBgSprite = string.Empty;
		bool oceanTableActive = false;
		switch(cMasterPrefs.Instance.TableId)
		{
		// The ocean case returns at once, so the code after the switch runs only for jungle or
		// unknown ids, where oceanTableActive is still false and the jungle background is shown.
		case gConstants.cOceanTableId:
			refs.wheelJungle.SetActive(false);
			oceanTableActive = true;
			return;
		case gConstants.cJungleTableId:
			refs.wheelJungle.SetActive(true);
			refs.wheelOcean.SetActive(false);
			btnSpriteName = "buy_more_btn_vodoo";
			btnClosespriteName = "back_button_jungle";
			swipeTxtrName = "swipe_to_spin_jungle";
			tokenTxtrName = "spin_token_jungle";
			getMoreInfoBgSprite = "getMoreInfoBaseJungle";
			break;
		default:
			break;
		}

		refs.CloseBtn.GetComponentsInChildren<UISprite>()[0].spriteName = btnClosespriteName;
		refs.UICamera.backgroundColor = new Color(0, 0.47058824f, 0.17254902f);
		refs.swipeToSpin.spriteName = swipeTxtrName;
		refs.tokenIcon.spriteName = tokenTxtrName;
		refs.getMoreInforBg.spriteName = getMoreInfoBgSprite;

		refs.oceanTableBgElements.SetActive(oceanTableActive);
		refs.jungleTableBgElements.SetActive(!oceanTableActive);
		refs.lblCoins.effectColor = new Color(51.0f / 255.0f , 186.0f/ 255.0f, 123.0f / 255.0f);
		refs.lblBucks.effectColor = new Color(51.0f / 255.0f , 186.0f/ 255.0f, 123.0f / 255.0f);
		refs.lblGoldBar.effectColor = new Color(51.0f / 255.0f , 186.0f/ 255.0f, 123.0f / 255.0f);
		refs.lblDiamond.effectColor = new Color(51.0f / 255.0f , 186.0f/ 255.0f, 123.0f / 255.0f);
		refs.lblSpinTokens.effectColor = new Color(51.0f / 255.0f , 186.0f/ 255.0f, 123.0f / 255.0f);
	}

	public static void OnClose()
	{
		// Leaves spinTransform in place; DoSpin refreshes it from standardWheelTransform before
		// the next spin.
		refs = null;
		standardWheelTransform = null;
		initialized = false;
	}

	//--- SPIN ANIMATION

	public static void StartSpin()
	{
		// Disables the buy, close and video colliders so the user can't leave or buy mid-spin;
		// AwardAnimComplete or CloseGetMoreDialog re-enables them.
		SetDuringSpinButtonsState(false);
		refs.btnSpin.enabled = false;
		spinOn = true;
		spinStartTime = Time.time;
		// Phase 1 runs from spinMaxSpeed down to spinCoastSpeed at spinDecel; phase 2 runs from
		// spinCoastSpeed to zero at spinCoastDecel. Each distance is v*t + a*t^2/2. For example,
		// max 720, coast 180 and decel -360 give 1.5 s and 675 degrees; coast decel -60 gives 3 s
		// and 270 degrees.
		spinDecelTime = ( settings.spinCoastSpeed - settings.spinMaxSpeed) / settings.spinDecel;
		spinDecelDistance = settings.spinMaxSpeed * spinDecelTime + .5f * settings.spinDecel * spinDecelTime * spinDecelTime;
		spinCoastDecelTime = -1 * (settings.spinCoastSpeed / settings.spinCoastDecel);
		spinCoastDecelDistance = settings.spinCoastSpeed * spinCoastDecelTime + .5f * settings.spinCoastDecel * spinCoastDecelTime * spinCoastDecelTime;

		// Multiplication and % bind left to right, so the remainder is taken of the negated sum
		// and lies in (-360, 0]. With z 30 and distances 675+270, the result is -255, plus a stop
		// angle of 100 gives -155. The wheel moves to 235, and 235+945 lands on 1180, which is 100
		// mod 360. Frame steps make the real end angle approximate.
		float rotation = -1 * (spinTransform.rotation.eulerAngles.z + spinDecelDistance + spinCoastDecelDistance) % 360;
		rotation += spinStopAngle;
		spinTransform.Rotate( new Vector3( 0, 0, rotation));
	}
	public static void SpinWheel()
	{
		if( ! initialized) return;
		// ShowPrizeDialog sets dialogOn, so once the phases end the prize is awarded only once.
		if( ! spinOn || dialogOn) return;
		// Re-read because OnOpen may have bound a new wheel transform since the last spin.
		if( spinTransform == null) UpdateSpinWheelVariable();
		if( spinTransform == null) return;

		float time = Time.time;
		float timeDelta = time - spinStartTime;
		float speed = 0;

		// Speed is linear in time within each phase, using the same constants StartSpin used for
		// the distances.
		if( timeDelta < spinDecelTime)
		{
			speed = settings.spinMaxSpeed + settings.spinDecel * timeDelta;
		} else
		if( timeDelta < spinDecelTime + spinCoastDecelTime)
		{
			speed = settings.spinCoastSpeed + settings.spinCoastDecel * (timeDelta - spinDecelTime);
		} else
		{
			ShowPrizeDialog();
			return;
		}

		spinTransform.Rotate( new Vector3( 0, 0, speed * Time.deltaTime));
		spinDistance += speed * Time.deltaTime;
		// Plays a tick on the first frame (while the last tick is still 0) and then whenever the
		// negated distance has moved more than spinAudioTickDistance past the previous tick.
		if( spinLastAudioTickDistance == 0 || -1 * spinDistance - spinLastAudioTickDistance > settings.spinAudioTickDistance)
		{
			cAudio.PlaySound(cAudio.Sound.slotTing);
			spinLastAudioTickDistance = -1 * spinDistance;
		}
	}
	public static void DoSpin()
	{
		// With no tokens, the buy dialog opens instead and nothing is spent.
		if( cMasterPrefs.Instance.SpinTokens == 0)
		{
			ShowBuyMoreTokensDialog();
			return;
		}
		cMasterPrefs.Instance.SpinTokens--;
		refs.lblSpinTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
		cLeaderboards.ValidateSpinWheelAchievement();
		UpdateNewsFeed();

		Dictionary<int, mWheelSlot> slots = gEconomy.standardWheelSlots;

		UpdateSpinWheelVariable();

		// Weighted pick: a roll in 0..100 is compared with the running sum of slot probabilities,
		// which are percentages. Slots must be keyed 1..Count. For example, weights 50, 30 and 20
		// with a roll of 65 pass 50, then stop at 80 on slot 2.
		float random = UnityEngine.Random.value * 100;

		winningSlot = new mWheelSlot();
		float probCounter = 0;
		for( int i = 1 ; i <= slots.Count ; i++)
		{
			mWheelSlot slot = slots[ i];
			probCounter += slot.probability;
			if( random <=  probCounter)
			{
				winningSlot = slot;
				break;
			}
		}

		// If the roll exceeds the sum, winningSlot remains the placeholder made above; this check
		// sends a zero-probability result to slot 1.
		if( winningSlot.probability == 0)
		{
			winningSlot =  slots[ 1];
		}

		float leftRightMargin = 7;

		// Picks uniformly between startAngle+7 and endAngle-7, then adds 4. For slot 0..45, the
		// angle falls in 11..42.
		spinStopAngle = 4 + winningSlot.startAngle + leftRightMargin + UnityEngine.Random.value * (winningSlot.endAngle - leftRightMargin - (winningSlot.startAngle + leftRightMargin));

		StartSpin();
	}

	static void UpdateSpinWheelVariable()
	{
		spinTransform = standardWheelTransform;
	}

	#region prize animation
	public static void ShowPrizeDialog()
	{
		cMasterPrefs.Instance.SpinWheelUsedCount++;
		cAudio.PlaySound( cAudio.Sound.rewardUp);

		dialogDeactivation = new List<GameObject>();

		dialogOn = true;

		// Reward types are 1 for coins, 2 for dollars, 3 for gold bars and 7 for diamonds; any
		// other type draws a prize from the pools.
		int rewardType = winningSlot.rewardType;
		string count = winningSlot.quantity.ToString();
		int winCount = winningSlot.quantity;
		// Logged-in users get double: quantity 5 shows as "5x2" and credits 10.
		if (cFBStateManager.IsUserLoggedIn ()) 
		{
			int multiplier = 2;
			count = count + "x" + multiplier;
			winCount = winCount * multiplier;
		}
		if (rewardType == 1) 
		{
			refs.starAnimator.PlayTrailAnim (count, eStarsTrailWheel.PrizeType.Coins , string.Empty);
			cData.AddCoins (winCount);
		} 
		else if (rewardType == 2) 
		{
			cData.AddDollars( winCount);        
			refs.starAnimator.PlayTrailAnim (count, eStarsTrailWheel.PrizeType.Bucks , string.Empty);
		} 
		else if (rewardType == 3)
		{
			cData.AddGoldbars (winCount);
			refs.starAnimator.PlayTrailAnim (count, eStarsTrailWheel.PrizeType.Goldbars , string.Empty);
		} 
		else if (rewardType == 7) 
		{
			cData.AddDiamond (winCount);
			ShowDiamondDialog (winCount);
			refs.starAnimator.PlayTrailAnim (count, eStarsTrailWheel.PrizeType.Diamonds , string.Empty);
		}
		else
		{
			winningPrize = cPool.GetPrizeFromAllThreePools ();

			// When logged in, the prize is added here and again below, matching the "x2" label.
			if (cFBStateManager.IsUserLoggedIn ()) 
			{
				count = "x2";
				cPrizeData.AddPrize (cMasterPrefs.Instance.TableId, winningPrize.id, winningPrize.color);
			} 
			else 
			{
				count = string.Empty;
			}
			cPrizeData.AddPrize (cMasterPrefs.Instance.TableId, winningPrize.id, winningPrize.color);
			string spriteName = (cMasterPrefs.Instance.TableId == gConstants.cJungleTableId ? "prize_jungle_" : "prize_") + winningPrize.id + "_" + winningPrize.color;
			refs.starAnimator.PlayTrailAnim (count, eStarsTrailWheel.PrizeType.Prize , spriteName);

		}
	}

	static void ShowPrize()
	{
		NGUITools.SetActive(refs.dlg_lbl_item_title , false);
		NGUITools.SetActive(refs.dlg_won_caption, false);
		NGUITools.SetActive(refs.dlg_icon_token_left, false);
		NGUITools.SetActive(refs.prizeBox, true);

		winningPrize = cPool.GetPrizeFromAllThreePools();
		cPrizeData.AddPrize(cMasterPrefs.Instance.TableId, winningPrize.id, winningPrize.color);

		// The box prefab is scaled by 800 to fit the NGUI parent, and its animation plays before
		// AddPrize swaps in the prize sprite.
		box = GameObject.Instantiate(refs.prizeBoXPrefab);
		box.transform.parent = refs.prizeBoxParent.transform;
		box.transform.localPosition = Vector3.zero;
		box.transform.localScale = 800 * Vector3.one;
		box.GetComponent<Animation>().Play();

		// Starts a coroutine by name on the references component, which must define AddPrize.
		refs.StartCoroutine("AddPrize");
	}
		
	public static void AddPrize()
	{
		NGUITools.SetActive( refs.dlg_lbl_item_title, true);
		refs.dlg_lbl_item_title.transform.localPosition = new Vector3( 0, -130, 0);
		// Removes the box spawned by ShowPrize before showing the prize sprite.
		GameObject.Destroy(box);

		if (cMasterPrefs.Instance.TableId == gConstants.cJungleTableId)
		{
			refs.prizeSprite.spriteName = "prize_jungle_" + winningPrize.id + "_" + winningPrize.color; 
			SetJunglePrizeText( winningPrize.id);
		} else
		{
			refs.prizeSprite.spriteName = "prize_" + winningPrize.id + "_" + winningPrize.color; 
			SetOceanPrizeText( winningPrize.id);
		}
		refs.prizeSprite.MakePixelPerfect();

		NGUITools.SetActive(refs.Prize2D, true);
	}

	static void SetOceanPrizeText(int prizeId)
	{
		// Prize ids are 1-based, so id 1 reads PrizeNames[0].
		string prizeName = "A " + gConstants.PrizeNames [prizeId - 1];

		refs.dlg_lbl_item_title.GetComponent<UILabel>().text = prizeName;
	}

	static void SetJunglePrizeText(int prizeId)
	{
		string prizeName = "A " + gConstants.PrizeNames [prizeId - 1];

		refs.dlg_lbl_item_title.GetComponent<UILabel>().text = prizeName;
	}


	public static void MoreTokensDialogClosed()
	{
		spinOn = false;
		refs.btnSpin.enabled = true;
		dialogOn = false;
		DeactivateDialog();
	}
	public static void AwardAnimComplete()
	{
		RefreshLabels();
		SetDuringSpinButtonsState(true);
		spinOn = false;
		refs.btnSpin.enabled = true;
		dialogOn = false;
	}
	#endregion

	public static void CloseGetMoreDialog()
	{
		SetDuringSpinButtonsState(true);
		spinOn = false;
		refs.btnSpin.enabled = true;
		dialogOn = false;
		NGUITools.SetActive(refs.GetMoreDialog, false);
		NGUITools.SetActive(refs.dlg_shade, false);
	}

	public static void ShowBuyMoreTokensDialog()
	{
		// spinOn and dialogOn mark the screen busy; dialogOn keeps SpinWheel idle while the dialog
		// is open.
		spinOn = true;
		refs.btnSpin.enabled = false;
		dialogOn = true;
		dialogDeactivation = new List<GameObject>();


		TweenScale tweenScale = refs.GetMoreDialog.GetComponent<TweenScale>();
		NGUITools.SetActive( refs.GetMoreDialog, true);
		tweenScale.enabled = true;
		tweenScale.Reset();
		tweenScale.Play(true);

		NGUITools.SetActive( refs.dlg_shade, true); // show background shade
	}

	static void DeactivateDialog()
	{
		// Null until a dialog has been opened by ShowPrizeDialog or ShowBuyMoreTokensDialog.
		if( dialogDeactivation == null) return;
		foreach( GameObject d in dialogDeactivation)
		{
			if( d != null) NGUITools.SetActive( d, false);
		}
	}

	static void Activate(GameObject dlgItem)
	{
		NGUITools.SetActive( dlgItem, true);
		// Requires dialogDeactivation to exist, which only the dialog-opening methods create.
		dialogDeactivation.Add(dlgItem);
	}
	static void ActivateWithTween(GameObject dlgItem)
	{
		NGUITools.SetActive( dlgItem, true);
		dialogDeactivation.Add(dlgItem);
	}
	static void ResetScale(GameObject item)
	{
		TweenScale tweenScale = item.GetComponent<TweenScale>();
		tweenScale.enabled = true;
		// A 0.2 s tween replayed from its start.
		tweenScale.duration = .2f;
		tweenScale.Reset();
		tweenScale.Play(true);
	}

	static void SetDuringSpinButtonsState(bool state)
	{
		refs.btnBuyTokens.transform.parent.GetComponent<BoxCollider>().enabled = state;
		refs.btnClose.GetComponent<BoxCollider>().enabled = state;
		refs.newsFeedVideoButton.GetComponent<BoxCollider>().enabled = state;
	}
	public static void RefreshTokenDisplay()
	{
		if( refs != null)
		{
			refs.lblSpinTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
			UpdateNewsFeed();
		}
	}

	public static void ChangeSpinBtnSprite(string spriteName)
	{
		if( refs == null || refs.btnSpin == null) return;
		// All three button states use the same sprite, so hover and press don't change the look.
		refs.btnSpin.normalSprite = spriteName;
		refs.btnSpin.hoverSprite = spriteName;
		refs.btnSpin.pressedSprite = spriteName;
		refs.btnSpin. gameObject.GetComponentInChildren<UISprite>().spriteName = spriteName;
		refs.btnSpin. gameObject.GetComponentInChildren<UISprite>().MakePixelPerfect();
	}

	public static void ShowDiamondDialog(int count)
	{
		// Counts above 1 take the plural wording; 1 or less use the singular.
		if (count > 1) 
		{
			refs.you_Win_description.text = "You Won     Diamonds.";
		}
		else 
		{
			refs.you_Win_description.text = "You Won     Diamond.";
		}
		refs.diamondCount.text = count.ToString ();
		NGUITools.SetActive (refs.dlg_shade, true);
		NGUITools.SetActive (refs.diamondDialog, true);
	}

	public static void HideDiamondDialog()
	{
		NGUITools.SetActive (refs.dlg_shade, false);
		NGUITools.SetActive (refs.diamondDialog, false);
	}
}

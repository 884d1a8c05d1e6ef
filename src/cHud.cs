using System.Collections;
using UnityEngine;

/// <summary>
/// The main HUD over the table: coin, level and karma labels, the potion and quest counters, the
/// prize bar, the tap hint, the buzzes of a refused drop, the flying box and the rate-us fairy.
/// </summary>
public static class cHud
{
	// Seconds the flying box stays away after it has been shown or claimed.
	const float kFlyingBoxInterval = 300.0f;
	// Seconds the flying box takes for its whole path before it goes away unclaimed.
	const float kFlyingBoxFlightTime = 24.0f;

	public static pUIMainHudReferences refs;
	public static float flyingBoxInvisibleTime = kFlyingBoxInterval;

	public static void Initialize()
	{
		refs = cUI.refs.uiMainHud.GetComponent<pUIMainHudReferences>();
		cUI.DeactivateList(refs.defaultDeactivationList);
		CheckDevelopmentBuild(gSimulation.isDevelopmentBuild);
		// Runs on the common references, which stay active while a screen hides the HUD.
		cUI.refs.StartCoroutine(FlyingBoxTimer());
	}

	/// <summary>
	/// Brings every label and counter of the HUD up to date with the player's data.
	/// </summary>
	public static void OnOpen()
	{
		SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		UpdateLevel();
		UpdateKarmaFill(false);
		UpdatePotionCount();
		UpdateQuestBtnCounter();
		UpdateSpinTokenOnHud();
		UpdatePrizeDropperBar();
		ShowNextPrizeOnFillBar2D();
		UpdateBottomRightBtns();
		UpdateTornamentScore();
	}

	public static void SetCoinText(string coins)
	{
		refs.coinText.text = coins;
	}

	public static void UpdateLevel()
	{
		refs.levelText.text = cMasterPrefs.Instance.Level.ToString();
		refs.xpFill.fillAmount = cData.GetXPProgress();
	}

	/// <summary>
	/// True while any karma power-up runs on the table; screens and menus stay shut meanwhile.
	/// </summary>
	public static bool isPowerUpActive()
	{
		return cTable.isShieldActive() || cTable.isMegaDozerActive() || cTable.isTornadoActive() || cTable.isCannonActive()
			|| cTable.isQuakeOn() || cTable.isPigmyAmbushActive() || cTable.isJungleFenceActive() || cTable.isMonkeyMegaDozerActive()
			|| cTable.isCoinQuakeEgyptOn() || cTable.isSpiritCallActive();
	}

	#region karma
	/// <summary>
	/// Shows the stage the karma meter has reached (below min, min, mid, max); the karma button
	/// works from the min stage on. With blink set, a usable meter blinks.
	/// </summary>
	public static void UpdateKarmaFill(bool blink)
	{
		float fill = cTableCurrentKarmas.GetKarmaFillForCurrentTable();
		mGeneralSettings settings = gEconomy.generalSettings;
		int stage = 0;
		if (fill >= settings.maxKarma) stage = 3;
		else if (fill >= settings.midKarma) stage = 2;
		else if (fill >= settings.minKarma) stage = 1;

		NGUITools.SetActive(refs.karmaFill0Obj, stage == 0 && fill > 0);
		NGUITools.SetActive(refs.karmaFill1Obj, stage == 1);
		NGUITools.SetActive(refs.karmaFill2Obj, stage == 2);
		NGUITools.SetActive(refs.karmaFill3Obj, stage == 3);
		NGUITools.SetActive(refs.karmaFill3BG, stage == 3);
		NGUITools.SetActive(refs.karmaNeon, stage == 3);
		NGUITools.SetActive(refs.karmaBtn, stage >= 1);
		if (blink && stage >= 1)
		{
			refs.karmaBlink.StartAlpha();
		}
	}

	/// <summary>
	/// Empties the current table's karma meter.
	/// </summary>
	public static void ResetKarma()
	{
		cTableCurrentKarmas.UpdateKarmaFillForCurrentTable(-cTableCurrentKarmas.GetKarmaFillForCurrentTable());
		UpdateKarmaFill(false);
	}

	/// <summary>
	/// The potion button shows the potion count, or the free tries while there are no potions.
	/// </summary>
	public static void UpdatePotionCount()
	{
		int potions = cMasterPrefs.Instance.InstantKarmaCount;
		refs.karmaPotionCount.text = potions.ToString();
		NGUITools.SetActive(refs.karmaPotionBtnCount, potions > 0);
		NGUITools.SetActive(refs.karmaPotionBtnFreeTries, potions == 0 && cMasterPrefs.Instance.InstantKarmaFreeTries > 0);
	}
	#endregion

	#region counters
	public static void UpdateQuestBtnCounter()
	{
		int ready = cQuestData.GetReadyToUnlockQuestCellsOfCurrentQuest();
		refs.questCounterLabel.text = ready.ToString();
		NGUITools.SetActive(refs.questCounterParent, ready > 0);
	}

	public static void UpdateSpinTokenOnHud()
	{
		NGUITools.SetActive(refs.SpinTokenCounter, cMasterPrefs.Instance.SpinTokens > 0);
	}

	public static void UpdateTornamentScore()
	{
		refs.tournamentScore.text = cMasterPrefs.Instance.HasJoinedTournament ? cMasterPrefs.Instance.TournamentScore.ToString() : string.Empty;
	}

	/// <summary>
	/// The bottom right corner shows the event reward button while it is owed during an event,
	/// else the event sale button during an event sale; the other offers hide themselves then.
	/// </summary>
	public static void UpdateBottomRightBtns()
	{
		bool eventReward = cMasterPrefs.Instance.ShouldShowEventRewardBtn && cEventsManager.IsEventValid();
		NGUITools.SetActive(refs.eventPrizeBtn, eventReward);
		NGUITools.SetActive(refs.eventOfferBtn, !eventReward && cEventsManager.IsEventSaleValid());
		refs.bumberSaleOffer.UpdateSaleState();
		refs.specialSaleOffer.UpdateSaleState();
	}

	public static void CheckDevelopmentBuild(bool isDevelopmentBuild)
	{
		NGUITools.SetActive(refs.devBtnSpawner, isDevelopmentBuild);
		NGUITools.SetActive(refs.devBtnEditor, isDevelopmentBuild);
	}
	#endregion

	#region prize bar
	/// <summary>
	/// The bar fills with the prize dropper coins up to the level's drop rate.
	/// </summary>
	public static void UpdatePrizeDropperBar()
	{
		float dropRate = gEconomy.levels[cMasterPrefs.Instance.Level].PrizeDropRate;
		refs.prizeDropperFill.fillAmount = Mathf.Clamp01(cMasterPrefs.Instance.PrizeDropperCoins / dropRate);
	}

	/// <summary>
	/// Shows the next prize of the bar as its picture.
	/// </summary>
	public static void ShowNextPrizeOnFillBar2D()
	{
		mNextPrize next = cNextBarPrize.GetNextPrize();
		refs.type_img.spriteName = cQuestCard.GetPrizeSpriteName(cMasterPrefs.Instance.TableId, next.prizeId, next.prizeColor);
		refs.type_img.MakePixelPerfect();
		NGUITools.SetActive(refs.nextPrize2D, true);
	}

	public static void ShowGlowOnPrizeChange()
	{
		NGUITools.SetActive(refs.prizeBarGlow, true);
		refs.StartCoroutine(HideAfter(refs.prizeBarGlow, 1.0f));
	}

	/// <summary>
	/// Empties the bar once its prize has dropped.
	/// </summary>
	public static void ResetPrizeBar()
	{
		cMasterPrefs.Instance.PrizeDropperCoins = 0;
		UpdatePrizeDropperBar();
		ShowNextPrizeOnFillBar2D();
	}
	#endregion

	#region tap hint and buzzes
	/// <summary>
	/// Shows the tap hint while the tap tutorial is not done yet, and the menu and karma potion
	/// arrows while their own steps are not.
	/// </summary>
	public static void EnableTapHere()
	{
		bool show = cTutorialData.ShouldShowTutorial(TutorialSteps.tStepTapHere);
		NGUITools.SetActive(refs.tapHere, show);
		NGUITools.SetActive(refs.tutorialArrow, show);
		NGUITools.SetActive(refs.tutorialArrowMenu, cTutorialData.ShouldShowTutorial(TutorialSteps.tStepMainMenu));
		NGUITools.SetActive(refs.tutorialArrowKarma, cTutorialData.ShouldShowTutorial(TutorialSteps.tStepKarmaPortion));
	}

	public static void DisableTapHere()
	{
		if (!refs.tapHere.activeSelf)
			return;
		NGUITools.SetActive(refs.tapHere, false);
		NGUITools.SetActive(refs.tutorialArrow, false);
		cTutorialData.MarkTutorialStepComplete(TutorialSteps.tStepTapHere);
	}

	/// <summary>
	/// A drop refused for an empty limiter shakes the limiter lights.
	/// </summary>
	public static void BuzzLimiter()
	{
		cAudio.PlaySound(cAudio.Sound.limiterBuzz);
		Buzz(refs.limiter1);
		Buzz(refs.limiter2);
		Buzz(refs.limiter3);
		Buzz(refs.limiter4);
		Buzz(refs.limiter5);
	}

	/// <summary>
	/// A drop refused for lack of coins shakes the free coins button.
	/// </summary>
	public static void BuzzCoinShop()
	{
		cAudio.PlaySound(cAudio.Sound.limiterBuzz);
		Buzz(refs.freeCoinsBtn);
	}

	static void Buzz(GameObject item)
	{
		TweenScale tween = item.GetComponent<TweenScale>();
		tween.Reset();
		tween.Play(true);
	}
	#endregion

	#region flying box and rate-us fairy
	public static void HideFlyingBox()
	{
		NGUITools.SetActive(refs.flyingBox, false);
	}

	public static void EnableTweenPosition()
	{
		refs.flyingBoxImage.GetComponent<TweenPosition>().enabled = true;
	}

	public static void DisableTweenPosition()
	{
		refs.flyingBoxImage.GetComponent<TweenPosition>().enabled = false;
	}

	public static void StartShowingRateUsFairy()
	{
		if (cUI.activeId != cUI.UI.mainMenu || refs.rateUsFairy.activeSelf)
			return;
		NGUITools.SetActive(refs.rateUsFairy, true);
	}

	public static void HideRateUsFairy()
	{
		NGUITools.SetActive(refs.rateUsFairy, false);
	}

	public static void EnableRateUsFairyTweenPosition()
	{
		refs.rateUsFairy.GetComponentInChildren<TweenPosition>().enabled = true;
	}

	public static void DisableRateUsFairyTweenPosition()
	{
		refs.rateUsFairy.GetComponentInChildren<TweenPosition>().enabled = false;
	}

	/// <summary>
	/// Counts the flying box's time away down while the table is shown; then the box flies over
	/// the table once, unless the fairy is out.
	/// </summary>
	static IEnumerator FlyingBoxTimer()
	{
		while (true)
		{
			yield return new WaitForSeconds(1.0f);
			if (cUI.activeId != cUI.UI.mainMenu || refs.flyingBox.activeSelf)
				continue;
			flyingBoxInvisibleTime -= 1.0f;
			if (flyingBoxInvisibleTime > 0 || refs.rateUsFairy.activeSelf)
				continue;
			flyingBoxInvisibleTime = kFlyingBoxInterval;
			NGUITools.SetActive(refs.flyingBox, true);
			yield return new WaitForSeconds(kFlyingBoxFlightTime);
			HideFlyingBox();
		}
	}
	#endregion

	static IEnumerator HideAfter(GameObject item, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		NGUITools.SetActive(item, false);
	}
}

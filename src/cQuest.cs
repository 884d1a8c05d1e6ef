/*
 * Drives the quest map scene. OnOpen must run first: it looks up the reference components that
 * every other method reads through refs and dlgRefs, then sets up music, tutorial arrows, the fish
 * marker and analytics. Unlocking or completing a card is done in two phases. SetQuestCardLocked
 * or RefresCellUnLockedLabel records a 1-based quest id in shared static fields. Delayed Invoke
 * calls on refs then refresh the matching islands while a scroller blocker stops input. Dialog
 * helpers show a blocker plus a dialog with a scale tween, and CloseQuestDialog hides them again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class cQuest
{
	public static pQuestReferences refs;

	private static bool mainCamDisabled = false;

	private static pAudioReferences audioReferences;

	public static pQuestDialogReferences dlgRefs;

	public static int newCardQuestId = 1;

	public static int newCompletedQuestId = 1;

	private static bool achievementsCheckedPerSession = false;

	public static void OnOpen()
	{
		// GameObject.Find only returns active objects, so these three must be active when the
		// scene opens, or the later calls fail.
		audioReferences = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
		refs = GameObject.Find("quest_references").GetComponent<pQuestReferences>();
		dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		UpdateClickArrows();
		cAudio.UpdateMusicOnQuestScene(true);
		if (gSimulation.isRedirectedToQuest)
		{
			OpenCard();
		}
		NGUITools.SetActiveSelf(refs.miniFireWorks, false);
		Resources.UnloadUnusedAssets();
		// The static flag survives reopening the scene, so achievement validation runs once per
		// session.
		if (!achievementsCheckedPerSession)
		{
			cLeaderboards.ValidateQuestCardsAchievement();
			achievementsCheckedPerSession = true;
		}
		setFishPosition();
		cLoadingView.Hide();
		// On card 1 the arrows are only switched on if at least one cell is ready to unlock; with
		// zero ready cells their current state is left unchanged.
		if (cMasterPrefs.Instance.CurrentQuestCard == 1)
		{
			if (cQuestData.GetReadyToUnlockQuestCellsOfCurrentQuest() >= 1)
			{
				NGUITools.SetActive(refs.questTutorialArrow, true);
				NGUITools.SetActive(refs.questCardTutorialArrow, true);
			}
		}
		else
		{
			NGUITools.SetActive(refs.questTutorialArrow, false);
			NGUITools.SetActive(refs.questCardTutorialArrow, false);
		}

		Dictionary<string,object> paramsQuest = new Dictionary<string, object>();
		paramsQuest.Add("Current_Quest_ID", cQuestData.GetCurrentQuestCardInProgressId(cMasterPrefs.Instance.TableId).ToString());
		cAnalyticsInterface.UIOpen("Quest UI Open", paramsQuest);

		refs.scrollerBlocker.SetActive(false);
	}
	
	public static bool isQuestCompleted = false;
	public static bool isNewCardUnlocked = false;
	public static bool isNewCompleted = false;
	public static void unlockNewQuestCard()
	{
		refs.scrollerBlocker.SetActive(true);
		// Invoke calls these methods by name on the refs component: the bite sound plays after
		// 0.2s and the unlock after 1.2s. The blocker stays on until InvokedUnlockNewQuestCard
		// clears it.
		refs.Invoke("CallUnlockNewQuestCard", 1.2f);
		refs.Invoke("CallPlayBiteSound", 0.2f);
	}

	public static void InvokedUnlockNewQuestCard()
	{
		// Quest ids are 1-based and questIslands is 0-based, so index id-1 is the card itself and
		// index id is the next card. For id 70 there is no next card, so only index 69 is
		// refreshed.
		if (newCardQuestId > 0 && newCardQuestId< 70)
		{
			cAudio.PlaySound(cAudio.Sound.candyWrapperSound);
			SetQuestCardLockedSprite(newCardQuestId);
			refs.questIslands[newCardQuestId - 1].RefreshQuestState();
			refs.questIslands[newCardQuestId ].RefreshQuestState();
		}
		else if(newCardQuestId == 70)
		{
			cAudio.PlaySound(cAudio.Sound.candyWrapperSound);
			refs.questIslands[newCardQuestId - 1].RefreshQuestState();
		}
		refs.scrollerBlocker.SetActive(false);
	}
	public static void completedPrvsQuestCard()
	{
		refs.Invoke("CallCompletePrvsQuestCard", 0.2f);
	}
	public static void InvokedCompletedPrvsQuestCard()
	{
		if (newCompletedQuestId > 0 && newCompletedQuestId <= 70)
		{
			refs.questIslands[newCompletedQuestId - 1].RefreshQuestState();
		}
	}
	public static void PlayBiteSound()
	{
		cAudio.PlaySound(cAudio.Sound.candyBiteSound);
	}
	public static void UpdateArrows()
	{
		NGUITools.SetActive(refs.questTutorialArrow, false);
		NGUITools.SetActive(refs.questCardTutorialArrow, false);
	}

	private static void UpdateClickArrows()
	{
	}

	private static void UpdateTweenPosition()
	{
	}

	/// <summary>
	/// The main table returns without changing anything. Any table id other than main or jungle
	/// assigns an empty sprite name to the first child UISprite.
	/// </summary>
	private static void UpdateBackBtnTexture()
	{
		string textureName = string.Empty;
		switch (cMasterPrefs.Instance.TableId)
		{
		case (int)cMasterPrefs.Tables.MAIN_TABLE: return;
			case (int)cMasterPrefs.Tables.JUNGLE: textureName = "back_button_jungle"; break;
		}
		refs.backBtnQuest.GetComponentsInChildren<UISprite>()[0].spriteName = textureName;
	}

	private static void CheckAndUlockJungleTable()
	{
		bool jungleUnlocked = false;
		if (IsJungleTableUnlocked())
		{
			if (cMasterPrefs.Instance.TableId != (int)cMasterPrefs.Tables.JUNGLE)
			{
				jungleUnlocked = true;
			}
		}
	}

	public static bool IsJungleTableUnlocked()
	{
		return true;
	}

	public static void RefreshForUnlockedCastles()
	{
	}

	public static void ShowJungleTableUnlockDlg()
	{
		NGUITools.SetActive(dlgRefs.blocker, true);
		NGUITools.SetActive(dlgRefs.jungleUnlockedDialog, true);
		ActivateTween(dlgRefs.jungleUnlockedDialog);
	}

	public static IEnumerator DeactivateMainCamera()
	{
		// Deactivating camera doesn't help as long as physics raycasts don't ignore raycast layers, use wait for now, anyways
		yield return new WaitForSeconds(0.1f);
		// deactive main camera to avoid an unnecessary/disturbing semitransparent layer, raycast update will activate/deactivate as needed
		if (!mainCamDisabled)
		{
			// The flag prevents a second Find, which would return null once the camera is
			// inactive, because Find skips inactive objects.
			GameObject.Find("MainGameCamera").SetActive(false);
			mainCamDisabled = true;
		}
	}

	public static void OnClose()
	{
		cAudio.UpdateMusicOnQuestScene(false);
		Input.multiTouchEnabled = true;
	}

	public static void OpenCard()
	{
		// The redirect flag is cleared before loading, so a later OnOpen does not open the card
		// again.
		gSimulation.isRedirectedToQuest = false;
		eQuestIslandClick.LoadCard("QuestCard", cMasterPrefs.Instance.CurrentQuestCard);
	}

	public static void OpenCard(int questID)
	{
		gSimulation.isRedirectedToQuest = false;
		eQuestIslandClick.LoadCard("QuestCard", questID);
	}

	public static void showISlandLockedDialog()
	{
		NGUITools.SetActive(dlgRefs.blocker, true);
		NGUITools.SetActive(dlgRefs.lockedIslandDialog, true);
		ActivateTween(dlgRefs.lockedIslandDialog);
	}

	public static void showJungleCastleLockDialog()
	{
		NGUITools.SetActive(dlgRefs.blocker, true);
		NGUITools.SetActive(dlgRefs.jungleLockedDialog, true);
		ActivateTween(dlgRefs.jungleLockedDialog);
	}

	private static void ActivateTween(GameObject target)
	{
		TweenScale tween = target.GetComponent<TweenScale>();
		if (tween != null)
		{
			tween.enabled = true;
			tween.duration = 0.2f;
			tween.Reset();
			tween.Play(true);
		}
	}

	public static void CloseQuestDialog(GameObject closingButton)
	{
		// This assumes the button is a direct child of the dialog root object it hides.
		closingButton.transform.parent.gameObject.SetActive(false);
		dlgRefs.blocker.SetActive(false);
	}

	public static void SetQuestCardLocked(int questID)
	{
		// The id is stored even when it is out of range, but the flag and the reward animation
		// only happen for 1..70.
		newCardQuestId = questID;
		if (questID > 0 && questID <= 70)
		{			
			isNewCardUnlocked = true;
			cQuestCard.AnimateReward();
		}
	}
	
	public static void RefresCellUnLockedLabel(int questID)
	{
		if (questID > 0 && questID <= 70)
		{			
			newCompletedQuestId = questID;
			isNewCompleted = true;
		}
	}

	public static void SetQuestCardLockedSprite(int questID)
	{
		// Only multiples of 10 from 0 to 60 have an effect. They refresh the ten islands at
		// indices questID..questID+9; for example, 20 refreshes indices 20–29, which are quests
		// 21–30.
		if (questID >= 0 && questID < 70)
		{
			if (((questID % 10) == 0))
			{
				for (int i = questID; i < questID + 10; i++)
				{					
					refs.questIslands[i].RefreshQuestState();
				}
			}
		}
	}
	public static void setFishPosition( ){
		int questIndexFinal = cMasterPrefs.Instance.CurrentQuestCard ;
		// The fish is hidden first and only shown again if a valid page and island are found; a
		// card value of 0 leaves it hidden.
		if (questIndexFinal > 70) {
			refs.FishObject.SetActive (false);
		}
		else {
			refs.FishObject.SetActive (false);
			if (questIndexFinal >= 1 && (questIndexFinal-1) < refs.questIslands.Length) {
				// The page index is the 0-based group of ten. Quest 10 gives 10/10=1, and because
				// it is exactly ten this is reduced to page 0. Quest 11 gives page 1.
				int pageIndex = questIndexFinal;
				bool isExactlyTen = false;
				if (pageIndex%10 == 0) {
					isExactlyTen = true;
				}
				pageIndex = pageIndex / 10;
				if (isExactlyTen) {
					pageIndex -= 1;
				}
				if (pageIndex >= 0 && pageIndex <= 6) {
					GameObject infoHolder = refs.PagesParent [pageIndex];
				GameObject islandView = refs.questIslands[questIndexFinal-1].gameObject;
				Vector3 posn = Vector3.one;
				float flagXDiff = 0;
					// The y offset below the island is 50 for the first quest of a page (except
					// quest 1), 60 for the last quest of a page, and 55 for every other quest.
					if (questIndexFinal%10 == 1 && questIndexFinal > 1){
						posn = new Vector3(islandView.transform.localPosition.x, islandView.transform.localPosition.y - 50, -0.1f); 
					}else{
						posn = new Vector3(islandView.transform.localPosition.x , islandView.transform.localPosition.y - 55, -0.1f); 
						if(questIndexFinal%10 == 0){
							posn = new Vector3(islandView.transform.localPosition.x , islandView.transform.localPosition.y - 60, -0.1f);
						}
					}
						if(questIndexFinal%10 >1){
							float lastIndex =(float) (questIndexFinal%10);
						flagXDiff = lastIndex * 0.025f;
					}
				// The fish is reparented before localPosition is set, so the offset is applied in
				// the page's local space; the scale is reset to 1 afterwards.
				refs.FishObject.transform.parent = infoHolder.transform;
				refs.FishObject.transform.localPosition = posn;
				refs.FishObject.transform.localScale = new Vector3(1f,1f,1f);
				refs.FishObject.SetActive (true);
						refs.scheduleFishAnimation();
					}
				}
		}
	}

	public static void  SetCrownPosition()
	{
	}
}

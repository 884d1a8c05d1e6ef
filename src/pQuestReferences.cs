using UnityEngine;

/// <summary>
/// Holds the quest screen's references under "quest_references", and runs the delayed steps of
/// the quest map (Invoke needs a component).
/// </summary>
public class pQuestReferences : MonoBehaviour
{
	public GameObject questUI;
	public GameObject questCardUI;
	public GameObject questCardPanel;
	public GameObject questCardCarnivalHF;
	public GameObject questCardVodoHF;
	public GameObject backBtnQuest;
	public GameObject backBtnCard;
	public GameObject miniFireWorks;
	public GameObject questTutorialArrow;
	public GameObject questCardTutorialArrow;
	public GameObject scrollerBlocker;
	public GameObject FishObject;
	public GameObject CrownObject;
	public GameObject[] PagesParent;
	public eQuestIslandClick[] questIslands;
	public UICamera jigsawCam;

	void CallUnlockNewQuestCard()
	{
		cQuest.InvokedUnlockNewQuestCard();
	}

	void CallPlayBiteSound()
	{
		cQuest.PlayBiteSound();
	}

	void CallCompletePrvsQuestCard()
	{
		cQuest.InvokedCompletedPrvsQuestCard();
	}

	/// <summary>
	/// The fish on the current card bobs now and every few seconds after; a new call restarts it.
	/// </summary>
	public void scheduleFishAnimation()
	{
		CancelInvoke("PlayFishAnimation");
		InvokeRepeating("PlayFishAnimation", 0.5f, 4.0f);
	}

	void PlayFishAnimation()
	{
		TweenScale tween = FishObject.GetComponent<TweenScale>();
		tween.Reset();
		tween.Play(true);
	}
}

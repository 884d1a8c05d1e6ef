/*
 * Closes the quest card, then runs each pending unlock or completion step, clearing its flag
 * before the call.
 */
using UnityEngine;

public class eQuestCardCloseClick : MonoBehaviour
{	
	pQuestReferences refs;
	
	void Start()
	{
		Input.multiTouchEnabled = true;
	}
	
	void OnClick()
	{
		cQuestCard.CloseCardGoBackToQuest (false);

		if (cQuest.isNewCardUnlocked) {
			cQuest.isNewCardUnlocked = false;
			cQuest.unlockNewQuestCard();
		}
		if (cQuest.isNewCompleted) {
			cQuest.isNewCompleted = false;
			cQuest.completedPrvsQuestCard();
		}
	}
}

/*
 * Handles the action button of the quest shortfall dialogs, choosing its behaviour by type.
 * CoinScore hides the coin dialog and starts a purchase for the cell that was clicked. Every other
 * type sets the quest redirect fields and switches to the screen where the missing item can be
 * earned. The chip type opens the coin lab at the tab and id stored by SetUpgradesSnapInfo.
 */
using UnityEngine;

public class eDialogPrizeClick : MonoBehaviour {

	public PrizeType type;	// Set the type as prize or chip
	private UpgradeType snapTab;
	private int idToSnap;
	
	/// <summary>
	/// Called by eQuestCellClick when it fills the upgrades dialog; until then the tab is
	/// UpgradeType's default value and the id is 0.
	/// </summary>
	public void SetUpgradesSnapInfo(UpgradeType tab_, int id){
		snapTab = tab_;
		idToSnap = id;
	}
	
	public void OnClick()
	{
		if (type == eDialogPrizeClick.PrizeType.CoinScore)
		{
			pQuestDialogReferences dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
			NGUITools.SetActive(dlgRefs.CoinDialog, false);
			NGUITools.SetActive(dlgRefs.blocker, false);

			// cQuestCard.cellRevealedId was stored by eQuestCellClick.OnClick before the dialog
			// opened.
			cAnalyticsInterface.QuestCellPurchaseTry(cQuestCard.cellRevealedId);
			cUI.sender = cUI.UI.questCard;
			cAnalyticsInterface.BankOpen();

			int keyId = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cQuestCard.cellRevealedId - 1].key;
			cShop.BuyBronzeKey();
			cQuestCard.RefreshLabels();
		}
		else
		{
			// These three fields are set before SetUI; the Potion branch clears all of them again
			// before it returns to the main menu.
			cUI.redirectOnCloseUI = cUI.UI.quest;
			gSimulation.isRedirectedToQuest = true;
			cUI.sender = cUI.UI.questCard;
			if(type == eDialogPrizeClick.PrizeType.prize)
			{
				cUI.SetUI(cUI.UI.prizeCabinet);
			}
			else if(type == eDialogPrizeClick.PrizeType.chip)
			{
				cCoinLab.SetTabToOpen(snapTab, idToSnap);
				cUI.SetUI(cUI.UI.coinLab);
			}
			else if(type == eDialogPrizeClick.PrizeType.Diamond)
			{
				// Diamond and SpinSlot both lead to the slot machine.
				cUI.SetUI(cUI.UI.slotMachine);
			}
			else if(type == eDialogPrizeClick.PrizeType.SpinWheel)
			{
				cUI.SetUI(cUI.UI.grandWheel);
			}
			else if(type == eDialogPrizeClick.PrizeType.SpinSlot)
			{
				cUI.SetUI(cUI.UI.slotMachine);
			}
			else if(type == eDialogPrizeClick.PrizeType.Potion)
			{
				cAudio.UpdateMusicOnQuestScene (false);
				cUI.redirectOnCloseUI = cUI.UI.none;
				gSimulation.isRedirectedToQuest = false;
				cUI.sender = cUI.UI.none;		
				cUI.SetUI(cUI.UI.mainMenu);
			}
		}
	}

	public enum PrizeType
	{
		prize,		// type 0
		chip,		// type 1
		Diamond,	// type 2
		CoinScore,  // type 3
		SpinWheel,  // type 4
		SpinSlot,    // type 5
		Potion //type 6
	};
}

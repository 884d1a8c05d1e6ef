/*
 * OK button of the quest dialogs, acting on the parent dialog's tag. A bucks dialog leaves the
 * quest for the shop and sets the quest screen as the return target. A keys dialog hides the
 * dialogs and blocker and buys a bronze key. Any other dialog is closed through cQuest.
 */
using UnityEngine;

public class eQuestDialogOkClick : MonoBehaviour
{
    public ShopCameraSnapTabs shopCameraSnap = ShopCameraSnapTabs.none;
    private pQuestDialogReferences dlgRefs;

    public void Start()
    {
        dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
    }

    void OnClick()
    {
        // A mask holding only the UIQuest layer's bit (layer 9 would give 512), so the jigsaw
        // camera takes quest clicks again.
        cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");

        if (this.gameObject.transform.parent.gameObject.CompareTag("bucksDialog"))
        {
            cQuest.OnClose();
            cAnalyticsInterface.QuestCellPurchaseTry(cQuestCard.cellRevealedId);
            // When the shop closes, the UI goes back to the quest screen.
            cUI.redirectOnCloseUI = cUI.UI.quest;
            gSimulation.isRedirectedToQuest = true;
            cShop.SetCameraSnap(shopCameraSnap);
            cUI.SetUI(cUI.UI.shop);
        }
        else if (this.gameObject.transform.parent.gameObject.CompareTag("keysDialog"))
        {
            NGUITools.SetActive(dlgRefs.prizesDialog, false);
            NGUITools.SetActive(dlgRefs.upgradesDialog, false);
            NGUITools.SetActive(dlgRefs.blocker, false);

            cAnalyticsInterface.QuestCellPurchaseTry(cQuestCard.cellRevealedId);

            cUI.sender = cUI.UI.questCard;
            cAnalyticsInterface.BankOpen();
            int key = gEconomy.questCardsList[gSimulation.currentTier].cellsList[cQuestCard.cellRevealedId - 1].key;
            cShop.BuyBronzeKey();
            cQuestCard.RefreshLabels();
        }
        else
        {
            cQuest.CloseQuestDialog(this.gameObject);
        }
    }
}

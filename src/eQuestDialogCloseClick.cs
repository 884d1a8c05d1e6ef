/*
 * Closes a quest dialog: it hides the dialog's parent and the blocker, gives the jigsaw camera
 * back the UIQuest layer, and reloads the current quest card.
 */
using UnityEngine;

public class eQuestDialogCloseClick : MonoBehaviour
{
  
    void OnClick()
    {
        pQuestDialogReferences dlgRefs = GameObject.Find("quest_dialogs_references").GetComponent<pQuestDialogReferences>();
		this.gameObject.transform.parent.gameObject.SetActive(false);
        dlgRefs.blocker.SetActive(false);
        cQuest.refs.jigsawCam.eventReceiverMask = 1 << LayerMask.NameToLayer("UIQuest");

        eQuestIslandClick.LoadCard("QuestCard", cMasterPrefs.Instance.CurrentQuestCard);
    }

}

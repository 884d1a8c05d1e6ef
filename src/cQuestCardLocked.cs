/*
 * Hides the lock image at startup when the tier in questTier is already in progress or revealed.
 */
using UnityEngine;

public class cQuestCardLocked : MonoBehaviour 
{
    public GameObject LockedImage;
    public int questTier;

    // Use this for initialization
    void Start ()
    {
	    if (cQuestData.IsQuestCardInProgress(questTier)
	            ||
	        cQuestData.IsQuestCardRevealed(questTier))
	    {
	        LockedImage.SetActive(false);
	    }
	}
}

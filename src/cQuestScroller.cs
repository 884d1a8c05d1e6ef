/*
 * Snaps a drag camera to the tab title of the world that holds the player's current quest. Start
 * converts saved progress into a world index from 0 to 6, stores it in currentSnap and springs the
 * camera there. SnapCameraToTab consumes currentSnap and resets it to none, so a later call does
 * nothing until currentSnap is set again. SelectNearestPage repeats the snap after one second.
 */
using UnityEngine;
using System.Collections;

public class cQuestScroller : MonoBehaviour 
{
    #region Public Variables

    public UICamera dragComp;
    public GameObject[] tabTitles;
    public QuestCameraSnapTabs currentSnap;

    #endregion

    #region Private Variables

    private bool isDragEnd        = false;
    private int  worldIndex  = 0;
    private bool isMoving     = false;
    
    Vector2 delta = Vector2.zero;
    private float deltaLimit = 2.0f;

    #endregion

    #region Enums

    public enum QuestCameraSnapTabs
    {
        none        = -1,
        firstWorld  =  0,
        secondWorld =  1,
        thirdWorld  =  2,
        forthWorld  =  3,
        fifthWorld  =  4,
        sixthWorld  =  5,
        seventhWorld=  6
    };

    #endregion

    #region Static components

    static cQuestScroller instance = null;
    public static cQuestScroller Instance
    {
        get
        {
            return instance;
        }
        set
        {
            instance = value;
        }
    }

    #endregion

    #region Unity Methods

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        int currentQuestTier = cMasterPrefs.Instance.CurrentQuestCard;

        // Worked example: quest 25 gives 2. Quest 30 gives 3, then drops to 2 because a multiple
        // of ten is the last card of its world. Anything above 70 clamps to the seventh world, 6.
        // Progress 0 becomes -1, which fails the range check, so no snap happens.
        if (currentQuestTier > 70)
        {
            currentQuestTier = 6;
        }
        else
        {
            bool isZeroQuest = false;
            if(currentQuestTier%10 == 0)
            {
                isZeroQuest = true;
            }
            currentQuestTier = currentQuestTier/10;
            if(isZeroQuest)
            {
                currentQuestTier--;
            }
        }

        if (currentQuestTier >= 0 && currentQuestTier <= 6)
        {
            currentSnap = (QuestCameraSnapTabs)currentQuestTier;
            SnapCameraToTab();
        }
    }

    public void SnapCameraToTab()
    {
        if (tabTitles == null || dragComp == null) return;

        int tabIndex = (int)currentSnap;

        // The none value (-1), or an index beyond the tab array, leaves the camera where it is.
        if (tabIndex < 0 || tabIndex >= tabTitles.Length) return;

        Vector3 currentCamPos = dragComp.gameObject.transform.position;
        // Keeps the camera's x and z and targets the tab title's world Y plus a small offset. The
        // spring uses strength 10 and ignores time scale, so it still moves while the game is
        // paused.
        float yOffset = 0.03f;
        float newYPos = tabTitles[tabIndex].transform.position.y + yOffset;
        Vector3 toPos = new Vector3(currentCamPos.x, newYPos, currentCamPos.z);
        SpringPosition sp = SpringPosition.Begin(dragComp.gameObject, toPos, 10.0f);
        sp.ignoreTimeScale = true;
        sp.worldSpace = true;
        currentSnap = QuestCameraSnapTabs.none;
    }

    public void cancelMovement()
    {
    }

    public IEnumerator SelectNearestPage()
    {
        yield return new WaitForSeconds(1.0f);
        SnapCameraToTab();
    }

    #endregion
}

/*
 * Moves this environment object vertically in step with a scrolling camera, mapping the camera's
 * long scroll range onto a 1920-unit span. Awake precomputes that range, caches the camera's Y and
 * registers the static Instance. Update then recomputes the position only on frames where the
 * camera's local Y has changed.
 */
using UnityEngine;

public class cQuestEnvironment : MonoBehaviour
{

    public GameObject scrollingCamera;
    public GameObject startPosition;
    public GameObject endPosition;
    private float maximumScrollableLengthY;
    private float envDelta;
    private float lastScrollCameraY;

    private float initialScrollingCamY = 9.704944f;
    private float totalScrollableLengthY = 5001.705f;
    private float questEnvLengthY = 1920f;

    void Awake()
    {
        instance = this;
        maximumScrollableLengthY = initialScrollingCamY + totalScrollableLengthY;
        // Camera units per environment unit, about 2.605. For example, a camera 2605 units past
        // its start puts the environment at about Y 1000.
        envDelta = totalScrollableLengthY / questEnvLengthY;
        lastScrollCameraY = scrollingCamera.transform.localPosition.y;
    }

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        float newCamPosY = scrollingCamera.transform.localPosition.y;

        // Exact float comparison, so any movement at all triggers a reposition.
        if (newCamPosY != lastScrollCameraY)
        {
            lastScrollCameraY = newCamPosY;
            SetQuestEnvPosition();
        }
    }

    public void SetQuestEnvPosition()
    {
        Vector3 pos = new Vector3(0, 0, 0);
        float currentScrollCamPosY = scrollingCamera.transform.localPosition.y;

        // Clamps the result: at or before the start position the environment sits at 0, and at or
        // past the end it sits at 1920.
        if (currentScrollCamPosY <= initialScrollingCamY)
        {
            gameObject.transform.localPosition = pos;
        }
        else if (currentScrollCamPosY >= maximumScrollableLengthY)
        {
            pos = new Vector3(0, questEnvLengthY, 0);
            gameObject.transform.localPosition = pos;
        }
        else
        {
            float posY = (currentScrollCamPosY - initialScrollingCamY) / envDelta;
            pos = new Vector3(0, posY, 0);
            gameObject.transform.localPosition = pos;
        }
    }

    static cQuestEnvironment instance = null;
    public static cQuestEnvironment Instance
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
}

/*
 * Scrolls the prize cabinet between two horizontal pages: x 0 for the ocean table and x -730 for
 * the jungle table. Start puts the strip on the current table's page and greys the arrow that
 * points past the strip's end. A click tweens the strip and its backgrounds over 0.3 seconds. When
 * the strip's tween ends, TweenFinished greys the clicked arrow, lights the other one, resets the
 * drag camera and loads that table's textures.
 */
using System;
using UnityEngine;


public class ePrizeCabinateScroll : MonoBehaviour
{
    public GameObject horizontalScroll;
    public GameObject horizontalScrollBgs;

    public GameObject dragCamera;

    /// <summary>
    /// Left stop, holding its default 0 here; ScrollLeft acts only while the strip's x is below it.
    /// </summary>
    private static float finalLeftPos;
    /// <summary>
    /// Right stop, equal to the jungle page's x, so ScrollRight does nothing once the strip reaches
    /// -730.
    /// </summary>
    private static float finalRightPos = -730f;

    /// <summary>
    /// Which arrow this component is; it picks ScrollLeft or ScrollRight on click.
    /// </summary>
    public ScrollDirectiion Direction;

    private bool enableScroll = false;

    public GameObject leftButton;
    public GameObject rightButton;

    /// <summary>
    /// Direction of the last scroll started; it decides which table's textures load when the scroll
    /// ends.
    /// </summary>
    private ScrollDirectiion currentPosition;

    /// <summary>
    /// Drag camera position taken in Start and restored after every finished scroll.
    /// </summary>
    private Vector3 dragCamDefaultPos;

    /// <summary>
    /// Tables other than ocean and jungle leave the strip, lighting and arrows as the scene set
    /// them.
    /// </summary>
    private void Start()
    {
        this.dragCamDefaultPos = this.dragCamera.transform.localPosition;

        if (cTable.IsOceanTable())
        {
            RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            this.horizontalScroll.transform.localPosition = new Vector3(0, 0, 0);
            this.horizontalScrollBgs.transform.localPosition = new Vector3(0, 0, 0);

            this.DisableButton(leftButton);
            this.EnableButton(rightButton);
        }
        else if (cTable.IsJungleTable())
        {
            RenderSettings.ambientLight = new Color(0.6f, 0.6f, 0.6f, 1.0f);
            this.horizontalScroll.transform.localPosition = new Vector3(-730f, 0, 0);
            this.horizontalScrollBgs.transform.localPosition = new Vector3(-720, 0, 0);

            this.DisableButton(rightButton);
            this.EnableButton(leftButton);
        }
    }

    public void OnClick()
    {
        TweenPosition horizontalScrollTween = this.horizontalScroll.GetComponent<TweenPosition>();
        TweenPosition horizontalScrollBgTween = this.horizontalScrollBgs.GetComponent<TweenPosition>();

        if (this.Direction == ScrollDirectiion.Left)
        {
            this.ScrollLeft(horizontalScrollTween, horizontalScrollBgTween);
        }
        else if (this.Direction == ScrollDirectiion.Right)
        {
            this.ScrollRight(horizontalScrollTween, horizontalScrollBgTween);
        }
    }

    private void ScrollLeft(TweenPosition horizontalScrollTween, TweenPosition horizontalScrollBgTween)
    {
        // Example: on the jungle page x is -730, which is below 0, so the scroll runs; on the
        // ocean page x is 0, and the click does nothing.
        if (this.horizontalScroll.transform.localPosition.x < ePrizeCabinateScroll.finalLeftPos)
        {
            // Keeps the drag camera's x and z and sets y to 1956.31 before the tween.
            cPrizeCabinet.pcRefs.dragCamera.transform.localPosition = new Vector3(cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.x, 1956.31f, cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.z);
            // Same dim light that Start uses for the ocean page.
            RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            // The arrow ignores taps until TweenFinished turns its collider back on, so a second
            // tap can't restart the tween midway.
            this.gameObject.GetComponent<BoxCollider>().enabled = false;

            this.currentPosition = ScrollDirectiion.Left;

            horizontalScrollTween.from = this.horizontalScroll.transform.localPosition;
            // Only the strip tween reports back; the background tween's receiver is cleared, so
            // TweenFinished runs once per scroll.
            horizontalScrollTween.eventReceiver = this.gameObject;
            horizontalScrollTween.callWhenFinished = "TweenFinished";

            horizontalScrollBgTween.from = this.horizontalScrollBgs.transform.localPosition;
            horizontalScrollBgTween.eventReceiver = null;
            horizontalScrollBgTween.callWhenFinished = string.Empty;


            // Only x moves; y and z stay where they are.
            horizontalScrollTween.to = new Vector3(0f, this.horizontalScroll.transform.localPosition.y, this.horizontalScroll.transform.localPosition.z);
            horizontalScrollBgTween.to = new Vector3(77.63671f, this.horizontalScrollBgs.transform.localPosition.y, this.horizontalScrollBgs.transform.localPosition.z);

            horizontalScrollBgTween.duration = 0.3f;
            horizontalScrollTween.duration = 0.3f;
            
            // Reset rewinds each tween so Play starts from the new from value.
            horizontalScrollBgTween.Reset();
            horizontalScrollBgTween.Play(true);
            horizontalScrollTween.Reset();
            horizontalScrollTween.Play(true);
        }
        
    }

    private void ScrollRight(TweenPosition horizontalScrollTween, TweenPosition horizontalScrollBgTween)
    {
        if (this.horizontalScroll.transform.localPosition.x > ePrizeCabinateScroll.finalRightPos)
        {
            cPrizeCabinet.pcRefs.dragCamera.transform.localPosition = new Vector3(cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.x, 1956.31f, cPrizeCabinet.pcRefs.dragCamera.transform.localPosition.z);
            // Brighter light, the same that Start uses for the jungle page.
            RenderSettings.ambientLight = new Color(0.6f, 0.6f, 0.6f, 1.0f);
            this.gameObject.GetComponent<BoxCollider>().enabled = false;

            this.currentPosition = ScrollDirectiion.Right;

            horizontalScrollTween.from = this.horizontalScroll.transform.localPosition;
            horizontalScrollTween.eventReceiver = this.gameObject;
            horizontalScrollTween.callWhenFinished = "TweenFinished";

            horizontalScrollBgTween.from = this.horizontalScrollBgs.transform.localPosition;
            horizontalScrollBgTween.eventReceiver = null;
            horizontalScrollBgTween.callWhenFinished = string.Empty;

            // These targets match the jungle layout that Start sets.
            horizontalScrollTween.to = new Vector3(-730f, this.horizontalScroll.transform.localPosition.y, this.horizontalScroll.transform.localPosition.z);
            horizontalScrollBgTween.to = new Vector3(-720f, this.horizontalScrollBgs.transform.localPosition.y, this.horizontalScrollBgs.transform.localPosition.z);

            horizontalScrollBgTween.duration = 0.3f;
            horizontalScrollTween.duration = 0.3f;

            horizontalScrollBgTween.Reset();
            horizontalScrollBgTween.Play(true);
            horizontalScrollTween.Reset();
            horizontalScrollTween.Play(true);
        }
    }

    private void ResetCameraPos()
    {
        // Removing the SpringPosition stops it from pulling the camera away from the restored
        // position.
        UnityEngine.Object.Destroy(this.dragCamera.GetComponent<SpringPosition>());
        this.dragCamera.transform.localPosition = this.dragCamDefaultPos;
    }

	/// <summary>
	/// Called by name from the strip tween. It lets this arrow take taps again but greys it, since
	/// the strip now sits at this arrow's end.
	/// </summary>
	private void TweenFinished()
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = true;
        // Greying changes sprites only; the collider stays on, and the position check in
        // ScrollLeft or ScrollRight makes another tap do nothing.
        this.DisableButton(this.gameObject);
        if (this.Direction == ScrollDirectiion.Left)
        {
            this.EnableButton(this.rightButton);
        }
        else if (this.Direction == ScrollDirectiion.Right)
        {
            this.EnableButton(this.leftButton);
        }

        this.enableScroll = true;
        this.ResetCameraPos();
        
        this.UpdateTableSpecificTxtrs();
	}

    private void UpdateTableSpecificTxtrs()
    {
        // Left means the ocean page; any other value means the jungle page.
        int tableId = this.currentPosition == ScrollDirectiion.Left ? gConstants.cOceanTableId : gConstants.cJungleTableId;
        cPrizeCabinet.UpdateTableSpecificTxtrs(tableId);
    }

    private void DisableButton(GameObject button)
    {
        // Sets all three button states and the child sprite, so the look holds through hover and
        // press.
        button.GetComponent<UIImageButton>().normalSprite = "aero_inactive";
        button.GetComponent<UIImageButton>().hoverSprite = "aero_inactive";
        button.GetComponent<UIImageButton>().pressedSprite = "aero_inactive";

        button.GetComponentInChildren<UISprite>().spriteName = "aero_inactive";
    }

    private void EnableButton(GameObject button)
    {
        button.GetComponent<UIImageButton>().normalSprite = "aero_active";
        button.GetComponent<UIImageButton>().hoverSprite = "aero_active";
        button.GetComponent<UIImageButton>().pressedSprite = "aero_active";

        button.GetComponentInChildren<UISprite>().spriteName = "aero_active";
        // A lit button takes taps again, also one whose scroll the other button reversed.
        button.GetComponent<BoxCollider>().enabled = true;
    }
}

/*
 * Tags a clickable object with a string and reports that string through PMSUtility.TapEvent when
 * it is clicked, either by a UI Button listener or by an OnClick message. Start wires the button
 * and subscribes to the debug-mode and touch events. The debug overlay is a child Text showing the
 * tag; it is created the first time debug mode turns on and is afterwards only shown or hidden.
 * EnableTouch switches whichever of Button, BoxCollider and UICamera it finds on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ProductManagementSDK.Internal
{
    public class PMSButtonController : MonoBehaviour
    {
        private Text                    debugText;
        /// <summary>
        /// Sent as the tap payload and shown as the debug label; after SetTags, an existing label
        /// only shows the new value the next time debug mode is enabled.
        /// </summary>
        public string                   buttonTag = "temp";

        void Start()
        {
            Button btn = this.GetComponent<Button>();

            if (btn)
            {
                //adding listener to ui button
                btn.onClick.AddListener(BtnClicked);
            }

            // Applies the current debug state before subscribing, so an object created while debug
            // mode is already on shows its label at once.
            EnableDebugMode(PMSController.DebugModeEnabled());

            PMSUtility.DebugModeEvent.AddListener(EnableDebugMode);

            PMSController.TouchEvent.AddListener(EnableTouch);
        }

        /// <summary>
        /// Each component is optional and a missing one is skipped, so the same method serves
        /// Button objects and collider or UICamera objects.
        /// </summary>
        public void EnableTouch(bool enable)
        {
            Button btn = this.gameObject.GetComponent<Button>();

            if (btn)
            {
                btn.enabled  = enable;
            }

            BoxCollider boxCollider = this.gameObject.GetComponent<BoxCollider>();

            if (boxCollider)
            {
                boxCollider.enabled = enable;
            }
        
            UICamera cam = this.gameObject.GetComponent<UICamera>();

            if (cam)
            {
                cam.useTouch = enable;
            }
        }

        void OnClick()
        {
            BtnClicked();
        }

        /// <summary>
        /// Start runs only once, so this re-syncs the label with the current debug state each time
        /// the object is enabled; on the first enable it runs before Start.
        /// </summary>
        void OnEnable()
        {
            EnableDebugMode(PMSController.DebugModeEnabled());
        }

        /// <summary>
        /// A label is created only when a Button is present; once it exists, enabling refreshes its
        /// text and disabling hides it rather than destroying it.
        /// </summary>
        void EnableDebugMode(bool enable)
        {
            if (enable)
            {
                // First Create the text mesh if it is not already created
                if (debugText == null)
                {
                    Button btn = this.GetComponent<Button>();

                    if (btn)
                    {
                        CreateUnityText();
                    }
                    else
                    {
                        Collider coll = this.GetComponent<Collider>();

                        if (coll)
                        {
                        }  
                    }
                }
                else // If text mesh is already created then enable the mesh
                {
                    debugText.text = buttonTag;
                    debugText.gameObject.SetActive(true);
                }
            }
            else if( !enable && debugText != null)
            {
                debugText.gameObject.SetActive(false);
            }
            
        }

        /// <summary>
        /// Builds the label as a child stretched over the parent's rect with zero offsets, at
        /// double scale, as black 10-point centered text in the built-in Arial font.
        /// </summary>
        void CreateUnityText()
        {
         
            GameObject textObj          = new GameObject("DebugText");
            debugText                   = textObj.AddComponent<Text>();
            debugText.text              = buttonTag;
            debugText.fontSize          = 10;
            debugText.font              = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
            debugText.color             = Color.black;
            debugText.alignment         = TextAnchor.MiddleCenter;
            // With raycastTarget off, the label does not catch pointer hits meant for the Button
            // underneath.
            debugText.raycastTarget     = false;
         
            textObj.transform.SetParent(transform);

            // AddComponent<Text> gives the object a RectTransform, which is why this lookup finds
            // one.
            RectTransform rectTransform   = textObj.GetComponent<RectTransform>();

            rectTransform.anchorMin     = new Vector2(0.0f, 0.0f);
            rectTransform.anchorMax     = new Vector2(1,1);
            rectTransform.pivot         = new Vector2(0.5f, 0.5f);
            rectTransform.offsetMin     = Vector3.zero;
            rectTransform.offsetMax     = Vector3.zero;
            rectTransform.localScale    = new Vector3(2, 2, 2);
        }

        /// <summary>
        /// Both click paths end here, so TapEvent listeners receive buttonTag as it is at click
        /// time.
        /// </summary>
        private void BtnClicked()
        {
            PMSUtility.TapEvent.Invoke(buttonTag);
        }

        /// <summary>
        /// Set tag for ng ui button
        /// </summary>
        /// <param name="newTag">new tag </param>
        public void SetTags(string newTag)
        {
            buttonTag = newTag;
        }

        /// <summary>
        /// Return correspoding tag for ng ui button
        /// </summary>
        /// <returns></returns>
        public string GetTags()
        {
            return buttonTag;
        }
    }

}

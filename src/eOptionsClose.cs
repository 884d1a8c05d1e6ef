/*
 * Click handler that switches the UI back to the main menu.
 */
using UnityEngine;
public class eOptionsClose : MonoBehaviour
{
    void OnClick()
    {
        cUI.SetUI(cUI.UI.mainMenu);
    }
}

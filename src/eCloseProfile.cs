/*
 * Click handler that hides the user profile panel on the main menu.
 */
using UnityEngine;
public class eCloseProfile : MonoBehaviour
{ void OnClick()
    {
        cMainMenu.HideUserProfile();
    }
}

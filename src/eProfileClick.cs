/*
 * Click handler that shows the user profile panel on the main menu.
 */
using UnityEngine;
public class eProfileClick : MonoBehaviour
{
    void OnClick()
    {
        cMainMenu.ShowUserProfile();
    }
}

/*
 * Click handler that toggles vibration through the options module.
 */
using UnityEngine;
public class eVibration : MonoBehaviour
{
    void OnClick()
    {
        cOptions.ToggleVibration();
    }
}

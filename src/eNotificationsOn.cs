/*
 * Click handler that turns notifications on through the options module.
 */
using UnityEngine;
public class eNotificationsOn : MonoBehaviour
{
    void OnClick()
    {
        cOptions.NotificationsOn();
    }
}

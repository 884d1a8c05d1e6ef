/*
 * Click handler that turns notifications off through the options module.
 */
using UnityEngine;
public class eNotificationsOff : MonoBehaviour
{
    void OnClick()
    {
        cOptions.NotificationsOff();
    }
}

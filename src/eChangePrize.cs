/*
 * On click, opens the change-upcoming dialog through cHudDialogs.
 */
using UnityEngine;

public class eChangePrize : MonoBehaviour
{
    void OnClick()
    {
        cHudDialogs.ShowChangeUpcomingDialog();
    }
}

/*
 * Records that the zombie dialog was opened by a tap, shows it, then calls CancelDialogType for
 * the zombie dialog id.
 */
using UnityEngine;
public class eZombieWarningClicked : MonoBehaviour 
{
    void OnClick()
    {
        gSimulation.isZombiedlgShownOnTap = true;
        cHudDialogs.ShowZombieDialog ();
        cHudDialogs.CancelDialogType (mHudDialogs.DialogId.zombie);
    }
}

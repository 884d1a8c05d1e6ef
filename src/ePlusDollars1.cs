/*
 * Adds one to Dollars and refreshes the player editor view.
 */
using UnityEngine;
public class ePlusDollars1 : MonoBehaviour
{
    void OnClick()
    {
        cMasterPrefs.Instance.Dollars += 1;
        cPlayerEditor.Refresh();
    }
}

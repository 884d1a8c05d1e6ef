/*
 * Adds ten to Dollars and refreshes the player editor view.
 */
using UnityEngine;
public class ePlusDollars10 : MonoBehaviour
{
    void OnClick()
    {
        cMasterPrefs.Instance.Dollars += 10;
        cPlayerEditor.Refresh();
    }
}

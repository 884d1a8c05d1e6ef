/*
 * Click handler that opens the help screen through the options module.
 */
using UnityEngine;
public class eHelpTapped : MonoBehaviour
{
    void OnClick()
    {
        cOptions.GotoHelp();
    }
}

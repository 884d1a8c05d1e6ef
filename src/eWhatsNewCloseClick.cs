/*
 * Click handler that closes the what's-new dialog through the options module.
 */
using UnityEngine;
public class eWhatsNewCloseClick : MonoBehaviour
{
    void OnClick()
    {
        cOptions.CloseWhatsNewDialog ();
    }
}

/*
 * Click handler that shows the what's-new dialog through the options module.
 */
using UnityEngine;
public class eWhatsNewClick : MonoBehaviour
{ 
    void OnClick()
    {
        cOptions.ShowWhatsNewDialog ();
    }
}

/*
 * Click handler that turns sound effects on through the options module.
 */
using UnityEngine;
public class eSoundOn : MonoBehaviour
{
    void OnClick()
    {
        cOptions.SoundOn();
    }
}

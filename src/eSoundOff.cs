/*
 * Click handler that turns sound effects off through the options module.
 */
using UnityEngine;
public class eSoundOff : MonoBehaviour
{
    void OnClick()
    {
        cOptions.SoundOff();
    }
}

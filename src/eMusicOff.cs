/*
 * Click handler that turns music off through the options module.
 */
using UnityEngine;
public class eMusicOff : MonoBehaviour
{
    void OnClick ()
    {
        cOptions.MusicOff();
    }
}

/*
 * Click handler that turns music on through the options module.
 */
using UnityEngine;
public class eMusicOn : MonoBehaviour
{
    void OnClick ()
    {
        cOptions.MusicOn();
    }
}

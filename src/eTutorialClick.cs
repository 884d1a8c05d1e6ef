/*
 * Opens the tutorial video URL stored in gSimulation.
 */
using UnityEngine;
public class eTutorialClick : MonoBehaviour
{
    void OnClick()
    {
        Application.OpenURL (gSimulation.tutorialVideoUrl);
    }
}

/*
 * On Awake, runs the player editor's open routine as soon as this object loads.
 */
using UnityEngine;
public class eEditorSceneLoaded : MonoBehaviour
{
    void Awake()
    {
        cPlayerEditor.OnOpen ();
    }
}

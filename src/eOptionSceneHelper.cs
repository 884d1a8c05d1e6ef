/*
 * On Awake, initializes the options module, then opens it with this object.
 */
using UnityEngine;
public class eOptionSceneHelper : MonoBehaviour
{
    void Awake()
    {
        cOptions.Initialize ();
        cOptions.OnOpen (gameObject);
    }
}

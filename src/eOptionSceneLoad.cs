/*
 * On Awake, opens the options module with this object, without initializing it first.
 */
using UnityEngine;
public class eOptionSceneLoad : MonoBehaviour
{
    void Awake()
    {
        cOptions.OnOpen (gameObject);
    }
}

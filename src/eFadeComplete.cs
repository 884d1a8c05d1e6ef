/*
 * SelfDestruct destroys the GameObject assigned to destroyThis, which need not be this one.
 */
using UnityEngine;

public class eFadeComplete : MonoBehaviour
{
    public GameObject destroyThis;

    public void SelfDestruct()
    {
        Destroy(destroyThis);
    }
}

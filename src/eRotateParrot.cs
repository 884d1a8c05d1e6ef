/*
 * On Start, sets the world rotation to 90 degrees about the up axis.
 */
using UnityEngine;
public class eRotateParrot : MonoBehaviour
{
    void Start()
    {
        transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
    }

    void Update()
    {
    }
}

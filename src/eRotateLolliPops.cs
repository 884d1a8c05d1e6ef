/*
 * Spins the object about its local x axis at speed degrees per second.
 */
using UnityEngine;
public class eRotateLolliPops : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.Rotate(Vector3.right * Time.deltaTime * speed);
    }
}

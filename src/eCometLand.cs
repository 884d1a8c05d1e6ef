/*
 * Calls cTable.CometImpact once, on the first collision with anything not tagged burntCoin;
 * impactTriggered blocks any repeats.
 */
using UnityEngine;

public class eCometLand : MonoBehaviour
{
    private bool impactTriggered;
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "burntCoin")
        {
            return;
        }
        if (!impactTriggered)
        {
            cTable.CometImpact();
            impactTriggered = true;
        }       
    }
}

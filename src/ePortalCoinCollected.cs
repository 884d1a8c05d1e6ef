/*
 * Credits small coins that reach this trigger while portal collection is on. The percent is
 * snapped to all or nothing, and a portal firework plays at the coin.
 */
using UnityEngine;
public class ePortalCoinCollected : MonoBehaviour 
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == null) //null is triggered if obj is disabled 
        {
            return;
        }

        Vector3 closestPoint = GetComponent<Collider>().ClosestPointOnBounds (other.transform.position);
        float percent = 1 - (closestPoint.x - GetComponent<Collider>().bounds.min.x) / GetComponent<Collider>().bounds.size.x;

        if (gSimulation.collectPortalCoins)
        {
            // Uses the same x-based percent as general collection, rounded: above 0.5 becomes 1,
            // and 0.5 or less becomes 0.
            if (percent > 0.5)
            {
                percent = 1.0f;
            }
            else
            {
                percent = 0.0f;
            }

            // Only smallCoin objects with world z below 5 are credited and destroyed; other
            // objects pass through untouched.
            if (other.gameObject.transform.position.z < 5.0f && other.gameObject.tag == "smallCoin")
            {
                cBanker.CollectCoin (percent);
                cTable.PlayPortalFireWork (other.gameObject.transform.localPosition);

                if (other.gameObject.tag != "jungleFence")
                {
                    Destroy (other.gameObject);
                }
            }
        }
    }
}

/*
 * Once initialization is complete, advances the fireworks, the table cannon and the banker's
 * limiter on every physics step.
 */
using UnityEngine;
public class eTableUpdate : MonoBehaviour 
{
    public GameObject dozer;

    void FixedUpdate()
    {
        if (gSimulation.initComplete == false)
        {
            return;
        }

        cFireworks.TickFireWorks ();
        cTableCannon.Update ();
        cBanker.TickLimiter ();
    }
}

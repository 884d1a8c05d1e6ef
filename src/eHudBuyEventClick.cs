/*
 * On click, buys the event bundle and logs the purchase with the name of the current event type.
 */
using UnityEngine;


public class eHudBuyEventClick : MonoBehaviour
{
    void OnClick()
    {
        cShop.BuyBBundle();
        cAnalyticsInterface.EventBundlePurchased(cEventsManager.GetCurrentEventType().ToString());        
    }
}

using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using com.amazon.device.iap.cpt;

/// <summary>
/// The main access point into the Amazon Appstore SDK
/// </summary>
public class AmazonIAPManager : MonoBehaviour
{
    #region Listeners

    /// <summary>
    /// caller to this method will recieve all UserDataResponse events until the object is destroyed
    /// </summary>
    public static event Action<GetUserDataResponse> GetUserDataResponseEvent;

    /// <summary>
    /// caller to this method will receive all PurchaseResponse events until the object is destroyed
    /// </summary>
    public static event Action<PurchaseResponse> PurchaseResponseEvent;

    /// <summary>
    /// caller to this method will recieve all ProductDataResponse events until the object is destroyed
    /// </summary>
    public static event Action<GetProductDataResponse> GetProductDataResponseEvent;

    /// <summary>
    /// caller to this method will recieve all PurchaseResponseUpdate events until the object is destroyed
    /// </summary>
    public static event Action<GetPurchaseUpdatesResponse> GetPurchaseUpdateResponseEvent;

    #endregion

    #region Event handlers

    /// <summary>
    /// This method serves as the final recipient of all events
    /// The event is fired and Unity grabs it from the generic event
    /// handler in AmazonIapImpl to send it back to here and send
    /// all listeners the event
    /// </summary>
    /// <param name="param">
    /// A <see cref="GetUserDataResponse"/>
    /// </param>
    public void GetUserDataResponseEventHandler(GetUserDataResponse param)
    {
        // The static event is null while nothing is subscribed, and invoking it then would throw.
        // A response that arrives with no subscriber is dropped.
        if (GetUserDataResponseEvent != null)
        {
            GetUserDataResponseEvent(param);
        }
    }

    /// <summary>
    /// This method serves as the final recipient of all events
    /// The event is fired and Unity grabs it from the generic event
    /// handler in AmazonIapImpl to send it back to here and send
    /// all listeners the event
    /// </summary>
    /// <param name="param">
    /// A <see cref="PurchaseResponse"/>
    /// </param>
    public void PurchaseResponseEventHandler(PurchaseResponse param)
    {
        // Same null guard: a purchase response with no subscriber is dropped rather than throwing.
        if (PurchaseResponseEvent != null)
        {
            PurchaseResponseEvent(param);
        }
    }

    /// <summary>
    /// This method serves as the final recipient of all events
    /// The event is fired and Unity grabs it from the generic event
    /// handler in AmazonIapImpl to send it back to here and send
    /// all listeners the event
    /// </summary>
    /// <param name="param">
    /// A <see cref="GetProductDataResponse"/>
    /// </param>
    public void GetProductDataResponseEventHandler(GetProductDataResponse param)
    {
        // Same null guard: a product data response with no subscriber is dropped.
        if (GetProductDataResponseEvent != null)
        {
            GetProductDataResponseEvent(param);
        }
    }
    
    /// <summary>
    /// This method serves as the final recipient of all events
    /// The event is fired and Unity grabs it from the generic event
    /// handler in AmazonIapImpl to send it back to here and send
    /// all listeners the event
    /// </summary>
    /// <param name="param">
    /// A <see cref="GetPurchaseUpdatesResponse"/>
    /// </param>
    public void GetPurchaseUpdatesResponseEventHandler(GetPurchaseUpdatesResponse param)
    {
        // Same null guard: a purchase updates response with no subscriber is dropped.
        if (GetPurchaseUpdateResponseEvent != null)
        {
            GetPurchaseUpdateResponseEvent(param);
        }
    }
    #endregion

    #region MonoBehaviors

    /// <summary>
    /// Hooks this AmazonIAPManager for Amazon and enables
    /// in app events to be sent from the native implementation
    /// to the C# implementation
    /// </summary>
    void Awake()
    {
        // Ensure that the event handler is included in our named GameObject
        this.gameObject.name = this.GetType().ToString();
        // Keeps this object, and so the handlers registered below, alive across scene loads.
        // Without it a scene change would destroy the instance those handlers are bound to.
        DontDestroyOnLoad(this);
        // The static events are raised only from these instance handlers, so nothing reaches
        // subscribers unless an AmazonIAPManager has run Awake.
        IAmazonIapV2 amazonHandler = AmazonIapV2Impl.Instance;
        amazonHandler.AddGetUserDataResponseListener(this.GetUserDataResponseEventHandler);
        amazonHandler.AddPurchaseResponseListener(this.PurchaseResponseEventHandler);
        amazonHandler.AddGetProductDataResponseListener(this.GetProductDataResponseEventHandler);
        amazonHandler.AddGetPurchaseUpdatesResponseListener(this.GetPurchaseUpdatesResponseEventHandler);
        
    }
    #endregion
}

/*
 * Sends analytics through Unity Analytics via a static instance that Awake sets; custom events go
 * straight to Analytics.CustomEvent, while SDK setup and transaction sends return early on Amazon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cUnityAnalytics : MonoBehaviour
{
    /// <summary>
    /// Set by Awake and null until then.
    /// </summary>
    public static cUnityAnalytics Instance;

    void Awake()
    {
        Instance = this;
        InitializeSdk();
    }

    public void InitializeSdk()
    {
        if (gSimulation.platform == gSimulation.Platform.Amazon)
        {
            return;
        }
    }

    public void SendTransaction(MSIAPDetail msIAPDetail)
    {
        if (gSimulation.platform == gSimulation.Platform.Amazon)
            return;

    }

    public void SendCustomEvent(string eventName, IDictionary<string, object> data)
    {
        // The result stays local, so callers get no success status.
        UnityEngine.Analytics.AnalyticsResult result = UnityEngine.Analytics.Analytics.CustomEvent(eventName, data);
    }
}

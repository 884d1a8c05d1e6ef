// Stands in for the video-ad networks' SDKs (Chartboost, AdColony, AppLovin, Unity Ads, Microsoft
// Ads). Each network is configured with its app id; a test video is always ready in every zone,
// and a shown video is reported watched to the end. It records what was configured, cached and
// shown. No network call.
using System;
using System.Collections.Generic;

namespace Ads
{
    public static class AdNetwork
    {
        public static readonly Dictionary<string, string> appIds = new Dictionary<string, string>();
        public static readonly List<string> cacheRequests = new List<string>();
        public static readonly List<string> shown = new List<string>();

        public static void Configure(string network, string appId)
        {
            appIds[network] = appId;
        }

        public static void Cache(string network, string zone)
        {
            cacheRequests.Add(network + "/" + zone);
        }

        /// <summary>The test video is always ready.</summary>
        public static bool IsVideoReady(string network, string zone)
        {
            return true;
        }

        /// <summary>Plays the test video and reports it watched to the end (completed = true).</summary>
        public static void ShowVideo(string network, string zone, Action<bool> onFinished)
        {
            shown.Add(network + "/" + zone);
            onFinished(true);
        }
    }
}

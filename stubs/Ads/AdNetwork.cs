// Stands in for the video-ad networks' SDKs (Chartboost, AdColony, AppLovin, Unity Ads, Microsoft
// Ads). Each network is configured with its app id; a test video is always ready in every zone,
// and a shown video is reported watched to the end. Nothing is kept of what was configured, cached
// or shown. No network call.
using System;

namespace Ads
{
    public static class AdNetwork
    {
        public static void Configure(string network, string appId)
        {
        }

        public static void Cache(string network, string zone)
        {
        }

        /// <summary>The test video is always ready.</summary>
        public static bool IsVideoReady(string network, string zone)
        {
            return true;
        }

        /// <summary>Plays the test video and reports it watched to the end (completed = true).</summary>
        public static void ShowVideo(string network, string zone, Action<bool> onFinished)
        {
            onFinished(true);
        }
    }
}

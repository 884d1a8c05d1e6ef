// Stands in for Unity Analytics (namespace UnityEngine.Analytics): Analytics.CustomEvent and
// AnalyticsResult. Nothing is sent anywhere; each accepted event is kept in memory, in
// Analytics.RecordedEvents, in the order it was sent, until SdkCallbacks.Reset clears them.
using System.Collections.Generic;
using SdkStandIns;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok,
		NotInitialized,
		AnalyticsDisabled,
		TooManyItems,
		SizeLimitReached,
		TooManyRequests,
		InvalidData,
		UnsupportedPlatform
	}

	public static partial class Analytics
	{
		/// <summary>The most parameters one custom event may carry.</summary>
		const int MaxEventItems = 10;

		/// <summary>Accepted events: name and a copy of the parameters (empty when none were given).</summary>
		public static readonly List<KeyValuePair<string, Dictionary<string, object>>> RecordedEvents = new List<KeyValuePair<string, Dictionary<string, object>>>();

		// Runs before the first event is recorded, so every Reset that finds events clears them.
		static Analytics()
		{
			SdkCallbacks.OnReset(() => RecordedEvents.Clear());
		}

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			if (string.IsNullOrEmpty(customEventName))
			{
				return AnalyticsResult.InvalidData;
			}
			if (eventData != null && eventData.Count > MaxEventItems)
			{
				return AnalyticsResult.TooManyItems;
			}
			Dictionary<string, object> copy = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
			RecordedEvents.Add(new KeyValuePair<string, Dictionary<string, object>>(customEventName, copy));
			return AnalyticsResult.Ok;
		}
	}
}

using System;
using System.Collections.Generic;

namespace ProductManagementSDK
{
    /// <summary>
    /// The SDK's events: taps on tagged buttons and changes of the debug mode.
    /// </summary>
    public static class PMSUtility
    {
        public static PMSEvent<string>  TapEvent        = new PMSEvent<string>();
        public static PMSEvent<bool>    DebugModeEvent  = new PMSEvent<bool>();
    }

    /// <summary>
    /// A list of listeners that Invoke calls in the order they were added.
    /// </summary>
    public class PMSEvent<T>
    {
        private List<Action<T>> listeners = new List<Action<T>>();

        public void AddListener(Action<T> listener)
        {
            listeners.Add(listener);
        }

        public void Invoke(T value)
        {
            foreach (Action<T> listener in listeners.ToArray())
            {
                listener(value);
            }
        }
    }
}

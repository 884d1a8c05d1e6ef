using System;
using System.Collections.Generic;

namespace ProductManagementSDK.ServerConnector
{
    /// <summary>
    /// What the product-management server sets: the offered products, which tagged button buys
    /// which product, the sale and the debug mode.
    /// </summary>
    public class PMSServerConfig
    {
        public List<PMSProductData>         products    = new List<PMSProductData>();
        public Dictionary<string, string>   offers      = new Dictionary<string, string>();
        public bool                         saleEnabled;
        public bool                         debugMode;
    }

    /// <summary>
    /// Talks to the product-management server. No address of that server is known to this game,
    /// so it finds no server: the config comes back null and reports are not sent.
    /// </summary>
    public static class PMSServerConnector
    {
        public static void FetchConfig(Action<PMSServerConfig> done)
        {
            done(null);
        }

        /// <summary>
        /// Would post a report (the fields come as name, value pairs); there is no server to take it.
        /// </summary>
        public static void Send(string path, params string[] fields)
        {
        }
    }
}

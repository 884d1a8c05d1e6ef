using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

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
    /// Talks to the product-management server at serverUrl: the config is fetched from "config"
    /// (null when it cannot be had), reports are posted to their path.
    /// </summary>
    public static class PMSServerConnector
    {
        /// <summary>
        /// Address of the product-management server, ending in "/".
        /// </summary>
        public static string serverUrl = "http://127.0.0.1:8095/pms/";

        public static void FetchConfig(Action<PMSServerConfig> done)
        {
            GameObject go = new GameObject("PMSServerConnector");
            UnityEngine.Object.DontDestroyOnLoad(go);
            go.AddComponent<PMSRequestRunner>().StartCoroutine(Fetch(new WWW(serverUrl + "config"), done, go));
        }

        static IEnumerator Fetch(WWW www, Action<PMSServerConfig> done, GameObject runner)
        {
            yield return www;
            PMSServerConfig config = null;
            if (string.IsNullOrEmpty(www.error))
            {
                config = JsonConvert.DeserializeObject<PMSServerConfig>(www.text);
            }
            UnityEngine.Object.Destroy(runner);
            done(config);
        }

        /// <summary>
        /// Posts a report; the fields come as name, value pairs.
        /// </summary>
        public static void Send(string path, params string[] fields)
        {
            WWWForm form = new WWWForm();
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                form.AddField(fields[i], fields[i + 1]);
            }
            new WWW(serverUrl + path, form);
        }
    }

    /// <summary>
    /// Runs the connector's requests.
    /// </summary>
    public class PMSRequestRunner : MonoBehaviour
    {
    }
}

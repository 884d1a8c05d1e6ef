/*
 * Loads the game economy on Awake, preferring a remote asset bundle and falling back to the
 * economy text in Resources. It fetches a version file first, and that number keys Unity's bundle
 * cache, so an unchanged version is read from the cache instead of being downloaded. Every path
 * ends by passing a TextAsset to cSettingsLoader.LoadEconomy. The version is stored in PlayerPrefs
 * only after a bundle has loaded.
 */
using System;
using UnityEngine;
using System.Collections;

public class eEconomyUpdate : MonoBehaviour
{
    const string kEconomyVersion = "kEconomyVersion";
    private TextAsset economyData;

    void Awake()
    {     
        StartCoroutine(LoadOnlineEconomy());
    }

    IEnumerator LoadOnlineEconomy()
    {
        string versionUrl = GetVersionUrl();
        WWW www = new WWW(versionUrl);      
        yield return www;

        // A non-numeric reply is treated as a version file that cannot be read.
        int version;
        if (www.error == null && int.TryParse(www.text, out version))
        {
            StartCoroutine(DownloadAndCacheEconomy(version));
        }
        else
        {
            // A value of -1 means no bundle has ever loaded; otherwise this is the version of the
            // last bundle that loaded, retried through LoadFromCacheOrDownload.
            int prefVersion = PlayerPrefs.GetInt(kEconomyVersion, -1);
            if (prefVersion != -1)
            {
                StartCoroutine(DownloadAndCacheEconomy(prefVersion));
            }
            else
            {
                LoadOfflineEconomy();
            }
        }
        www.Dispose();
    }

    IEnumerator DownloadAndCacheEconomy(int version)
    {
        string url = GetBundleUrl();
        // Wait for the Caching system to be ready
        while (!Caching.ready)
            yield return null;

        // Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
        using (WWW www = WWW.LoadFromCacheOrDownload(url, version))
        {
            yield return www;
            if (www.error != null)
            {
                LoadOfflineEconomy();
                // The offline economy is already loaded when this throws, so the exception only
                // ends the coroutine.
                throw new Exception("WWW download had an error:" + www.error);
            }
            AssetBundle bundle = www.assetBundle;

            if (bundle != null)
            {
                economyData = bundle.mainAsset as TextAsset;                
                cSettingsLoader.LoadEconomy(economyData);
                // The version is stored only here, after a successful load, so the fallback in
                // LoadOnlineEconomy never reuses a version that failed.
                PlayerPrefs.SetInt(kEconomyVersion, version);              
                // Unload(false) frees the bundle but keeps the loaded TextAsset alive.
                bundle.Unload(false);              
            }
            else
            {
                LoadOfflineEconomy();
            }
        } // memory is freed from the web stream (www.Dispose() gets called implicitly)
    }

    void LoadOfflineEconomy()
    {
        TextAsset offlineEconomy = Resources.Load("Economy") as TextAsset;
        cSettingsLoader.LoadEconomy(offlineEconomy);
    }

    string GetBundleUrl()
    {
        // Live and dev builds use different base URLs and file names; GetVersionUrl uses the same
        // flag, so the version number always matches the bundle it keys.
        if (!gSimulation.isDevelopmentBuild)
        {
            return gSimulation.assetBundleURL_Live + "live_coinparty_android_4_1_5.unity3d";
        }
        else
        {
            return gSimulation.assetBundleURL_Dev + "dev_coinparty_android_4_1_5.unity3d";
        }
    }

    string GetVersionUrl()
    {
        if (!gSimulation.isDevelopmentBuild)
        {
            return gSimulation.assetBundleURL_Live + "live_coinparty_android_4_1_5_version.txt";
        }
        else
        {
            return gSimulation.assetBundleURL_Dev + "dev_coinparty_android_4_1_5_version.txt";
        }
    }
}

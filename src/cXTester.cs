using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

using UnityEngine;

public class cXTester: MonoBehaviour
{
    void Start()
    {
        TextAsset asset = Resources.Load("testasset") as TextAsset;
        if (asset == null)
        { // missing test json file... just quit out
            return;
        }

        StringReader sr = new StringReader(asset.text);
        if (sr == null)
        { // missing test json data... just quit out
            return;
        }

        // The text has already been copied out of the asset, so the asset can be unloaded.
        Resources.UnloadAsset(asset);
    }

    void Update()
    {
    }
}

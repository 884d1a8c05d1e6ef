/*
 * Declares only a tag-count key constant and a static dictionary of button names.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace ProductManagementSDK.Internal
{
    public class PMSComponentSearch
    {
        private const string            tagKey = "PMS_TAG_COUNT";
        private static Dictionary<string, string> buttonNames;
    }
}

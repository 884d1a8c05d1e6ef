using System.Collections.Generic;

namespace ProductManagementSDK
{
    /// <summary>
    /// One product the SDK offers: the store product id, what it awards, and its store data.
    /// </summary>
    public class PMSProductData
    {
        public string                   productId;
        public List<PMSProductReward>   rewards = new List<PMSProductReward>();
        public PMSProductStoreData      storeData;
    }

    /// <summary>
    /// One award of a product, e.g. "Coins" and its amount.
    /// </summary>
    public class PMSProductReward
    {
        public string   rewardName;
        public float    rewardAmount;
    }
}

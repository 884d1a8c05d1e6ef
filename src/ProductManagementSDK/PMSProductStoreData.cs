namespace ProductManagementSDK
{
    /// <summary>
    /// A product as the store shows it: localized texts and price, and the price in dollars.
    /// </summary>
    public class PMSProductStoreData
    {
        public string   productId;
        public string   localizedPrice;
        public string   localizedTitle;
        public string   localizedDescription;
        public float    priceInUsd;
    }
}

using System.Collections.Generic;

namespace ProductManagementSDK
{
    /// <summary>
    /// The game's side of the SDK: it prices the products the SDK offers and buys them.
    /// </summary>
    public interface PMSInAppPurchaseInterface
    {
        void FetchProductIds(List<PMSProductData> productIds);

        void PurchaseProduct(PMSProductData product);
    }
}

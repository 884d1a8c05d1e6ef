/*
 * Joins the game's purchase interface to the server config. SetInterface stores the interface,
 * hooks the tap handler and starts a config fetch; ConfigFetched swaps in the fetched config,
 * broadcasts its debug mode and asks the game to price its products. The game answers through
 * SetAvailableProducts, which attaches store data to the matching products. ButtonTapped reports
 * every tap but buys only a product that is offered for that tag and already priced.
 */
using System.Collections.Generic;
using ProductManagementSDK.ServerConnector;

namespace ProductManagementSDK
{
    /// <summary>
    /// Entry point of the product-management SDK. It takes the offers, sale and debug settings from
    /// its server, has the game price them, buys an offer when its tagged button is tapped, and
    /// reports completed purchases. Without a server it offers nothing and the shop keeps its own
    /// products.
    /// </summary>
    public static class PMSController
    {
        public static PMSEvent<bool>            TouchEvent = new PMSEvent<bool>();

        private static PMSInAppPurchaseInterface purchaseInterface;
        private static PMSServerConfig          config = new PMSServerConfig();

        public static void SetInterface(PMSInAppPurchaseInterface inAppPurchaseInterface)
        {
            // The tap handler is added only on the first call, so a later call swaps the interface
            // without a second handler buying twice per tap; each call still fetches the config
            // again.
            if (purchaseInterface == null)
            {
                PMSUtility.TapEvent.AddListener(ButtonTapped);
            }
            purchaseInterface = inAppPurchaseInterface;
            PMSServerConnector.FetchConfig(ConfigFetched);
        }

        static void ConfigFetched(PMSServerConfig fetched)
        {
            // A failed fetch keeps the current config, which on the first fetch is the empty
            // default, so no tag is offered.
            if (fetched == null)
            {
                return;
            }
            config = fetched;
            PMSUtility.DebugModeEvent.Invoke(config.debugMode);
            purchaseInterface.FetchProductIds(config.products);
        }

        /// <summary>
        /// The game's prices for the offered products.
        /// </summary>
        public static void SetAvailableProducts(List<PMSProductStoreData> storeData)
        {
            // Store data whose id is in no configured product is dropped; for a repeated id the
            // later entry wins.
            foreach (PMSProductStoreData data in storeData)
            {
                PMSProductData product = config.products.Find(x => x.productId == data.productId);
                if (product != null)
                {
                    product.storeData = data;
                }
            }
        }

        static void ButtonTapped(string buttonTag)
        {
            PMSServerConnector.Send("tap", "tag", buttonTag);

            string productId;
            if (config.offers.TryGetValue(buttonTag, out productId))
            {
                PMSProductData product = config.products.Find(x => x.productId == productId);
                // A product without store data has not been priced yet and is not bought.
                if (product != null && product.storeData != null)
                {
                    purchaseInterface.PurchaseProduct(product);
                }
            }
        }

        public static bool SaleEnabled()
        {
            return config.saleEnabled;
        }

        public static bool DebugModeEnabled()
        {
            return config.debugMode;
        }

        public static void GoalCompletion(string productId, int price, int currencyBefore, string reward, string extra)
        {
            PMSServerConnector.Send("goal", "product_id", productId, "price", price.ToString(), "currency_before", currencyBefore.ToString(), "reward", reward, "extra", extra);
        }

        public static void GoalCompletionOffer(PMSProductData product, int price, int currencyBefore, string extra)
        {
            PMSServerConnector.Send("goal_offer", "product_id", product.productId, "price", price.ToString(), "currency_before", currencyBefore.ToString(), "extra", extra);
        }
    }
}

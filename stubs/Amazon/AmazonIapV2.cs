// Stands in for the Amazon In-App Purchasing v2 plugin (namespace com.amazon.device.iap.cpt):
// IAmazonIapV2, AmazonIapV2Impl.Instance, the response types and their listener delegates.
// The game only registers its four listeners (AmazonIAPManager.Awake) and makes no request
// through this plugin, so the stand-in takes the listeners, keeps none and answers nothing; the
// game's Amazon requests go through the AmazonIAP stand-in.
using SdkStandIns;

namespace com.amazon.device.iap.cpt
{
	public delegate void GetUserDataResponseDelegate(GetUserDataResponse eventName);
	public delegate void PurchaseResponseDelegate(PurchaseResponse eventName);
	public delegate void GetProductDataResponseDelegate(GetProductDataResponse eventName);
	public delegate void GetPurchaseUpdatesResponseDelegate(GetPurchaseUpdatesResponse eventName);

	public class GetUserDataResponse
	{
	}

	public class PurchaseResponse
	{
	}

	public class GetProductDataResponse
	{
	}

	public class GetPurchaseUpdatesResponse
	{
	}

	public interface IAmazonIapV2
	{
		void AddGetUserDataResponseListener(GetUserDataResponseDelegate responseDelegate);
		void AddPurchaseResponseListener(PurchaseResponseDelegate responseDelegate);
		void AddGetProductDataResponseListener(GetProductDataResponseDelegate responseDelegate);
		void AddGetPurchaseUpdatesResponseListener(GetPurchaseUpdatesResponseDelegate responseDelegate);
	}

	public class AmazonIapV2Impl : IAmazonIapV2
	{
		static AmazonIapV2Impl instance;

		static AmazonIapV2Impl()
		{
			SdkCallbacks.OnReset(() => instance = null);
		}

		public static IAmazonIapV2 Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new AmazonIapV2Impl();
				}
				return instance;
			}
		}

		public void AddGetUserDataResponseListener(GetUserDataResponseDelegate responseDelegate)
		{
		}

		public void AddPurchaseResponseListener(PurchaseResponseDelegate responseDelegate)
		{
		}

		public void AddGetProductDataResponseListener(GetProductDataResponseDelegate responseDelegate)
		{
		}

		public void AddGetPurchaseUpdatesResponseListener(GetPurchaseUpdatesResponseDelegate responseDelegate)
		{
		}
	}
}

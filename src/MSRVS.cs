/*
 * Sends store receipts to a receipt verification server as HTTP form posts. Initialize must run
 * first: it creates the MSRVSWeb object that posts the forms and sets webURL for the store mode.
 * The URL switches to a local server when gSimulation.useRVSLocalServer is set, and modes other
 * than iOS, Amazon and Google leave webURL unchanged. Each Verify method builds a store-specific
 * form, and AddCommonFields appends the sandbox flag and device and build data. Server replies
 * come back through RVSResponse. Amazon verification also needs the user id and can be held until
 * ReceiveUserId supplies it.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using MiniJSON;

	public static class MSRVS
	{
		public static string webURL = string.Empty;

		public const string RVS_TRUE = "true";
		public const string RVS_FALSE = "false";
		public const string RVS_NONE = "none";

		public const string RVS_RESULT_SUCCESS = "0";
		public const string RVS_RESULT_BAD_VENDOR_HTTP = "1";
		public const string RVS_RESULT_BAD_RECEIPT = "2";
		public const string RVS_RESULT_DUPLICATE_RECEIPT = "3";
		public const string RVS_RESULT_BAD_REQUEST = "4";
		public const string RVS_RESULT_PRODUCT_MISMATCH = "5";
		public const string RVS_RESULT_BAD_REQUEST_JSON = "6";

		public const string RVS_FIELD_RECEIPT = "receipt";
		public const string RVS_FIELD_SANDBOX = "is_sandbox";
		public const string RVS_FIELD_TRANSACTION_ID = "transaction_id";
		public const string RVS_FIELD_PRODUCT_ID = "product_id";
		public const string RVS_FIELD_DEVICE_OS = "device_os";
		public const string RVS_FIELD_DEVICE_MODEL = "device_model";
		public const string RVS_FIELD_BUILD_VERSION = "build_version";
		public const string RVS_FIELD_BUILD_PLATFORM = "build_platform";
		public const string RVS_FIELD_DEVICE_HASH = "device_hash";
		public const string RVS_FIELD_PURCHASE_DATA = "purchase_data";
		public const string RVS_FIELD_SIGNATURE = "signature";
		public const string RVS_FIELD_USER_ID = "user_id";
		
		public const string RVS_URL_GOOGLE = "https://rvs.example/rvs-google";
		public const string RVS_URL_AMAZON = "https://rvs.example/rvs-amazon";
		public const string RVS_URL_IOS = "https://rvs.example/rvs-ios";

		public const string RVS_URL_GOOGLE_DEV = "http://192.168.0.50:9080/rvs-google";
		public const string RVS_URL_AMAZON_DEV = "http://192.168.0.50:9080/rvs-amazon";
		public const string RVS_URL_IOS_DEV = "http://192.168.0.50:9080/rvs-ios";

		private static string saveAmazonToken = string.Empty;
		private static string saveAmazonProductId = string.Empty;
		private static string saveAmazonUserId = string.Empty;

		private static MSRVSWeb web;
		private static bool callExecuteOnUserResponse = false;

		/// <summary>
		/// Until this runs, web is null and any Verify call throws NullReferenceException. Every
		/// call loads and instantiates a new MSRVSWeb prefab and keeps only the newest one.
		/// </summary>
		public static void Initialize(MSShopManager.Mode mode)
		{
			GameObject go = GameObject.Instantiate(Resources.Load("MSRVSWeb")) as GameObject;
			web = go.GetComponent<MSRVSWeb>();

			switch(mode) {
				case MSShopManager.Mode.iOS:
				{
					webURL = RVS_URL_IOS;
					if (gSimulation.useRVSLocalServer) { webURL = RVS_URL_IOS_DEV; }
					break;
				}
				case MSShopManager.Mode.Amazon:
				{
					webURL = RVS_URL_AMAZON;
					if (gSimulation.useRVSLocalServer) { webURL = RVS_URL_AMAZON_DEV; }
					break;
				}
				case MSShopManager.Mode.Google:
				{
					webURL = RVS_URL_GOOGLE;
					if (gSimulation.useRVSLocalServer) { webURL = RVS_URL_GOOGLE_DEV; }
					break;
				}
				default:
				{
					break;
				}
			}
		}
		/// <summary>
		/// The reply must be exactly two comma-separated values. For example, "0,abc" splits into
		/// two parts and passes this check, while "0" or "0,a,b" returns here.
		/// </summary>
		public static void RVSResponse(string text)
		{
			string[] values = text.Split(',');
			if (values.Length != 2)
			{
				return;
			}
		}

		/// <summary>
		/// If no user id has arrived yet, the token and product are only stored and the flag is
		/// set. ReceiveUserId then sends them. A second call before that overwrites the stored
		/// values, so only the latest purchase is sent.
		/// </summary>
		public static void VerifyAmazonReceipt(string token, string productId)
		{
			saveAmazonToken = token;
			saveAmazonProductId = productId;
			if (saveAmazonUserId.Length == 0)
			{
				callExecuteOnUserResponse = true;
			}
			else
			{
				VerifyAmazonReceiptExecute();
			}
		}

		/// <summary>
		/// The id is kept for all later Amazon verifications. A pending send fires once, and then
		/// the flag is cleared.
		/// </summary>
		public static void ReceiveUserId (string userId)
		{
			saveAmazonUserId = userId;
			if (callExecuteOnUserResponse)
			{
				VerifyAmazonReceiptExecute();
				callExecuteOnUserResponse = false;
			}
		}

		private static void VerifyAmazonReceiptExecute()
		{
			WWWForm form = new WWWForm();
			form.AddField(RVS_FIELD_RECEIPT, saveAmazonToken);
			form.AddField(RVS_FIELD_USER_ID, saveAmazonUserId);
			form.AddField(RVS_FIELD_PRODUCT_ID, saveAmazonProductId);
			
			web.SendForm(AddCommonFields(form));
		}

		public static void VerifyAppleReceipt(string receipt, string tranId, string productId)
		{
			WWWForm form = new WWWForm();
			form.AddField(RVS_FIELD_RECEIPT, receipt);
			form.AddField(RVS_FIELD_TRANSACTION_ID, tranId);
			form.AddField(RVS_FIELD_PRODUCT_ID, productId);
			
			web.SendForm(AddCommonFields(form));
		}

		public static void VerifyGoogleReceipt(string purchase_data, string signature)
		{
			WWWForm form = new WWWForm();
			form.AddField(RVS_FIELD_PURCHASE_DATA, purchase_data);
			form.AddField(RVS_FIELD_SIGNATURE, signature);

			web.SendForm(AddCommonFields(form));
		}

		/// <summary>
		/// Modifies the form passed in and returns that same form, so callers can chain it straight
		/// into SendForm.
		/// </summary>
		private static WWWForm AddCommonFields(WWWForm form)
		{
			if (gSimulation.useRVSSandbox)
			{
				form.AddField(RVS_FIELD_SANDBOX, RVS_TRUE);
			}
			else
			{
				form.AddField(RVS_FIELD_SANDBOX, RVS_FALSE);
			}
			form.AddField(RVS_FIELD_DEVICE_OS, SystemInfo.operatingSystem);
			form.AddField(RVS_FIELD_DEVICE_MODEL, SystemInfo.deviceModel);
			form.AddField(RVS_FIELD_BUILD_VERSION, gSimulation.releaseVersion);
			form.AddField(RVS_FIELD_BUILD_PLATFORM, gSimulation.platform.ToString());
			form.AddField(RVS_FIELD_DEVICE_HASH, SystemInfo.deviceUniqueIdentifier);
			return form;
		}
	}

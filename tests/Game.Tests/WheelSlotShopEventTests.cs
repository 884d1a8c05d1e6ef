using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class WheelSlotShopEventTests {
	static pUIShopReferences Shop() => GameObject.Find("UIShopReferences").GetComponent<pUIShopReferences>();

	[Fact]
	public void ShopShowsItsTabsAndAnUnpaidPackEndsInTheErrorDialog() {
		using var game = new GameSession();
		string screen = game.Run("click eShopClick", "wait 1", "screen");
		Assert.Contains("UIShopReferences/bucksCell0/priceLbl: $4.99", screen);
		Assert.Contains("UIShopReferences/coinsCell3/percentageExtraLabel: 60% Extra", screen);
		int bucks = cMasterPrefs.Instance.Dollars;
		game.Run("click eBuyShopItem itemType=bucks amount=30", "wait 1");
		Assert.True(cHudDialogs.permaRefs.purchaseDlgGroup.activeSelf);
		Assert.True(cHudDialogs.permaRefs.purchaseTxtError.activeSelf);
		Assert.Equal(bucks, cMasterPrefs.Instance.Dollars);
		Assert.Empty(Engine.Exceptions);
	}

	// A receipt server on loopback: answers the first request and gives its body.
	static Task<string> ReceiptServer(out string url) {
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		url = "http://127.0.0.1:" + port + "/rvs-google";
		var http = new HttpListener();
		http.Prefixes.Add("http://127.0.0.1:" + port + "/");
		http.Start();
		return Task.Run(() => {
			HttpListenerContext c = http.GetContext();
			string body = new StreamReader(c.Request.InputStream).ReadToEnd();
			c.Response.Close();
			http.Stop();
			return WebUtility.UrlDecode(body);
		});
	}

	[Fact]
	public void APaidPackIsCreditedItsReceiptSentAndItIsConsumed() {
		using var game = new GameSession();
		game.Run("click eShopClick", "wait 1");
		Task<string> receipt = ReceiptServer(out MSRVS.webURL);
		GoogleIAB.TestPurchasesPaid = true;
		int bucks = cMasterPrefs.Instance.Dollars;
		game.Run("click eBuyShopItem itemType=bucks amount=30", "wait 1");
		Assert.Equal(bucks + 30, cMasterPrefs.Instance.Dollars);
		Assert.Equal(30, cMasterPrefs.Instance.IapBucksCount);
		Assert.Contains("UIShopReferences/lblBucks: " + (bucks + 30), game.Run("screen"));
		Assert.True(receipt.Wait(5000));
		Assert.Contains("purchase_data={\"orderId\"", receipt.Result);
		Assert.Contains("partybucks_d0_v30", receipt.Result);
		Assert.Contains("signature=", receipt.Result);
		// consumed, so the same pack can be bought again
		game.Run("click eBuyShopItem itemType=bucks amount=30", "wait 1");
		Assert.Equal(bucks + 60, cMasterPrefs.Instance.Dollars);
		Assert.Empty(Engine.Exceptions);
	}
}

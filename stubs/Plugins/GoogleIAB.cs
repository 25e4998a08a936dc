// Stand-in for the Prime31 Google Play in-app billing plug-in (GoogleIAB, GoogleIABManager).
// It answers unpaid: a purchase always fails and nothing in the game path can make one succeed.
// Only a test's own call (GoogleIABManager.RaisePurchaseSucceeded, GoogleIAB.SetPrices) can
// report a purchase or set prices. Every call prints one line with Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIAB
{
	// Response code sent with a failed purchase (any non-zero code means "not bought").
	public const int UnpaidResponse = 1;

	internal static readonly HashSet<string> owned = new HashSet<string>();
	static readonly Dictionary<string, string> prices = new Dictionary<string, string>();

	public static void init(string publicKey)
	{
		Debug.Log("billing: init");
		GoogleIABManager.RaiseBillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		List<GooglePurchase> bought = new List<GooglePurchase>();
		if (skus != null)
			foreach (string sku in skus)
			{
				if (sku != null && prices.ContainsKey(sku))
					infos.Add(new GoogleSkuInfo { productId = sku, price = prices[sku] });
				if (sku != null && owned.Contains(sku))
					bought.Add(new GooglePurchase { productId = sku });
			}
		Debug.Log("billing: inventory asked: " + (skus == null ? 0 : skus.Length) + " products, " + infos.Count + " prices known, " + bought.Count + " owned");
		GoogleIABManager.RaiseQueryInventorySucceeded(bought, infos);
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("billing: purchase asked: " + sku);
		GoogleIABManager.RaisePurchaseFailed("unpaid", UnpaidResponse);
	}

	public static void consumeProduct(string sku)
	{
		if (sku != null && owned.Remove(sku))
		{
			Debug.Log("billing: consume asked: " + sku + " (consumed)");
			GoogleIABManager.RaiseConsumeSucceeded(sku);
		}
		else
		{
			Debug.Log("billing: consume asked: " + sku + " (not owned)");
			GoogleIABManager.RaiseConsumeFailed("not owned: " + sku);
		}
	}

	// Test hook: the sku -> price list that queryInventory reports (replaces the old list).
	public static void SetPrices(Dictionary<string, string> skuPrices)
	{
		prices.Clear();
		if (skuPrices != null)
			foreach (KeyValuePair<string, string> p in skuPrices) prices[p.Key] = p.Value;
	}

	// Test hook: forget owned items and prices and drop every event subscriber.
	public static void Reset()
	{
		owned.Clear();
		prices.Clear();
		GoogleIABManager.ClearEvents();
	}
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	// Test hook: report that sku was bought and record it as owned, so a later consume succeeds.
	public static void RaisePurchaseSucceeded(string sku)
	{
		Debug.Log("billing: purchase succeeded (test): " + sku);
		GoogleIAB.owned.Add(sku);
		purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
	}

	internal static void RaiseBillingSupported() { billingSupportedEvent?.Invoke(); }
	internal static void RaisePurchaseFailed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> owned, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(owned, skus); }
	internal static void RaiseConsumeSucceeded(string sku) { consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku }); }
	internal static void RaiseConsumeFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }

	internal static void ClearEvents()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}
}

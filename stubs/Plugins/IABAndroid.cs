// Stand-in for the Android in-app billing plug-in (IABAndroid, IABAndroidManager, StoreKitProduct): billing is available, a purchase is always cancelled.
using System;

public static class IABAndroid
{
	public static void init(string publicKey)
	{
		Console.WriteLine("[billing] init");
	}

	public static void startCheckBillingAvailableRequest()
	{
		// Always reports billing as supported, before this call returns, where the plug-in answers
		// later from the store.
		IABAndroidManager.RaiseBillingSupported(true);
	}

	public static void purchaseProduct(string productId)
	{
		Console.WriteLine("[billing] purchase " + productId);
		// No purchase screen opens; every purchase is reported cancelled at once.
		IABAndroidManager.RaisePurchaseCancelled(productId);
	}

	public static void restoreTransactions()
	{
		Console.WriteLine("[billing] restore: nothing bought");
		IABAndroidManager.RaiseTransactionsRestored();
	}

	public static void stopBillingService()
	{
		Console.WriteLine("[billing] stop");
	}
}

public static class IABAndroidManager
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> purchaseRefundedEvent;
	public static event Action transactionsRestoredEvent;
	public static event Action<string> transactionRestoreFailedEvent;
	public static event Action<string, string> purchaseSignatureVerifiedEvent;

	// Only for a test's own call: the store reports the product bought.
	public static void RaisePurchaseSucceeded(string productId)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId);
	}

	internal static void RaiseBillingSupported(bool supported)
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent(supported);
	}

	internal static void RaisePurchaseCancelled(string productId)
	{
		if (purchaseCancelledEvent != null)
			purchaseCancelledEvent(productId);
	}

	internal static void RaiseTransactionsRestored()
	{
		if (transactionsRestoredEvent != null)
			transactionsRestoredEvent();
	}
}

public class StoreKitProduct
{
}

/*
 * Android billing singleton that forwards IBillingInterface calls to the static IABAndroid plugin.
 * None of its methods return a result. Outcomes arrive as IABAndroidManager events, which
 * BillingEvents relays.
 */
using UnityEngine;

public class BillAndroid : IBillingInterface
{
	static BillAndroid mInstance;

	BillAndroid ()
	{
	}

	public static IBillingInterface getInstance ()
	{
		if (mInstance == null) {
			mInstance = new BillAndroid ();
		}
		return mInstance;
	}

	public void init(string publicKey)
	{
		Debug.Log (" -- BillAndroid - init -- ");
		IABAndroid.init (publicKey);
	}

	public void canMakePayments()
	{
		Debug.Log (" -- BillAndroid - canMakePayments -- ");
		// This only starts the availability check; the answer arrives later through the
		// billingSupportedEvent callback.
		IABAndroid.startCheckBillingAvailableRequest ();
	}
	
	public void purchaseProduct(string productIdentifier , int quant=0){
		Debug.Log (" -- (BillAndroid) - purchaseProduct -- ");
		// Only the identifier is forwarded, so the quant argument has no effect on Android.
		IABAndroid.purchaseProduct (productIdentifier); 
	}
	
	public void restoreCompletedTransactions(){
		IABAndroid.restoreTransactions ();
	}
	
	public void stopBillingService(){
		IABAndroid.stopBillingService ();
	}

	public void requestProductData(string[] productIdentifiers){
		
	}

	public void validateReceipt(string base64EncodedTransactionReceipt, bool isTest){
		
	}

	public void validateAutoRenewableReceipt(string base64EncodedTransactionReceipt, string secret, bool isTest){
		
	}
	
}

using UnityEngine;


/// <summary>
/// Re-raises IABAndroidManager callbacks as its own static events. The plugin handlers are attached
/// only while this component is enabled, so while it is disabled no purchase result reaches the E
/// events.
/// </summary>
public class BillingEvents : MonoBehaviour
{

	
	/// <summary>
	/// These events are static, so subscribers outlive this component and must unsubscribe
	/// themselves.
	/// </summary>
	public static event System.Action<bool> billingSupportedEventE;	//Evento disparado na inicialização da caixa de compras. Retorna se esta disponivel ou não no plataforma atual 
	
	
	public static event System.Action<string, int> purchaseSuccessfulE;//Evento disparado quando a compra é realizada. Envia o produto comprado. 
	
	
	
	public static event System.Action<string> productListRequestFailedE;//Evento disparado quando com request para receber a lista de itens falha. Retorna mensagem de erro. 
	
	
	
	public static event System.Action<string> purchaseFailedE;//Evento disparado quando a compra falha. Retorna mensagem de erro. 
	
	
	public static event System.Action<string> purchaseCancelledE;//Evento disparado quando a compra é cancelada. Retorna mensagem de erro. 
	
	
	

	
	
	public static event System.Action<string> receiptValidationFailedE;//Evento disparado quando a validação do receipt falha. Retorna mensagem de erro. 
	
	
	




	/// <summary>
	/// The second argument is the signature on Android. From receiptValidationRawResponseReceived
	/// it is an empty string.
	/// </summary>
	public static event System.Action<string, string> receiptValidationRawResponseReceivedE;//Evento disparado quando a validação do receipt é  feita. Retorna o JSON cru vindo do google ou apple, assim como sigunatura caso Android
	
	public static event System.Action receiptValidationSuccessfulE;//Evento disparado quando a validação do receipt é  feita com sucesso.


		public static event System.Action<string> restoreTransactionsFailedE;//Evento disparado quando com request para receber os itens comprados falha. Retorna mensagem de erro. 
	
	

	public static event System.Action restoreTransactionsFinishedE;////Evento disparado quando a requisição de compras anteriores é concluida.
	
	public static event System.Action<string> purchaseRefundedEventE;// Event called when purchase refunded event get

	/// <summary>
	/// Two enabled instances would each attach these handlers, raising every event twice. OnDisable
	/// must remove the same delegates.
	/// </summary>
	void OnEnable(){
		
		IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSuccessfulAndroid;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelled;
		IABAndroidManager.purchaseFailedEvent += purchaseFailed;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.transactionsRestoredEvent += restoreTransactionsFinished;
		IABAndroidManager.transactionRestoreFailedEvent += restoreTransactionsFailed;
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
	}
	
	void OnDisable(){
	
	// Remove all event handlers
		IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSuccessfulAndroid;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelled;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailed;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.transactionsRestoredEvent -= restoreTransactionsFinished;
		IABAndroidManager.transactionRestoreFailedEvent -= restoreTransactionsFailed;
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
	}

	//Create the evento methods called from IABAndroidManager
	
	public static void billingSupportedEvent(bool isSupported)//Evento disparado na inicialização da caixa de compras. Retorna se esta disponivel ou não no plataforma atual 
	
	{		
		Debug.Log("\n\n[BillingEvents] billingSupportedEvent (Billing Events): " + isSupported + "\n\n");
		// An event with no subscribers is null, and invoking it then would throw.
		if( billingSupportedEventE != null)
			billingSupportedEventE(isSupported);
		
	}
	
	
	/// <summary>
	/// Not attached to any IABAndroidManager event in OnEnable.
	/// </summary>
	public static void productListRequestFailed(string error)//Evento disparado quando com request para receber a lista de itens falha. Retorna mensagem de erro. 
	
	{		
		Debug.Log("\n\n[BillingEvents] productListRequestFailed");
		
		if( productListRequestFailedE != null)
		
			productListRequestFailedE(error);
	}
	
	
	public static void receiptValidationSuccessful()//Evento disparado quando a validação do receipt é  feita com sucesso.

{
		Debug.Log("\n\n[BillingEvents] receiptValidationSuccessful");
		if( receiptValidationSuccessfulE != null)
			receiptValidationSuccessfulE();
		
	}
	
	public static void receiptValidationFailed(string error)//Evento disparado quando a validação do receipt falha. Retorna mensagem de erro. 
	
	{		
		Debug.Log("\n\n[BillingEvents] receiptValidationFailed");
		if( receiptValidationFailedE != null)


			receiptValidationFailedE(error);
	}
	
	
	/// <summary>
	/// Not attached in OnEnable. It always sends an empty signature.
	/// </summary>
	public static void receiptValidationRawResponseReceived(string response)//Evento disparado quando com request para validar o receipt é feito passando somente a response. Usado somente iOS
	
	{		
		Debug.Log("\n\n[BillingEvents] receiptValidationRawResponseReceived");
		if( receiptValidationRawResponseReceivedE != null)
		
			receiptValidationRawResponseReceivedE(response,string.Empty);
	}

	/// <summary>
	/// Verified Android purchases reuse the raw-response event, carrying the signed data and the
	/// signature.
	/// </summary>
	public static void purchaseSignatureVerifiedEvent(string signedData, string signature)
	
	{		
		Debug.Log("\n\n[BillingEvents] purchaseSignatureVerifiedEvent");
		if( receiptValidationRawResponseReceivedE != null)
			receiptValidationRawResponseReceivedE(signedData,signature);
	}
	
	public static void purchaseFailed(string error)//Evento disparado quando a compra falha. Retorna mensagem de erro. 
	
	{		
		Debug.Log("\n\n[BillingEvents] purchaseFailed");
		
		if( purchaseFailedE != null)
		
			purchaseFailedE(error);
	}
	
	
	
	public static void purchaseCancelled(string error)//Evento disparado quando a compra é cancelada. Retorna mensagem de erro. 
	
	{		
		Debug.Log("\n\n[BillingEvents] purchaseCancelled");
		
		if( purchaseCancelledE != null)


			purchaseCancelledE(error);
	}
	
	
	/// <summary>
	/// Android reports one product per success, so the amount is fixed at 1.
	/// </summary>
	public static void purchaseSuccessfulAndroid(string productIdentifier)//Evento disparado quando a compra é realizada
	
	{		
		Debug.Log("\n\n[BillingEvents] purchaseSuccessfulAndroid");
		
		if( purchaseSuccessfulE != null)


			purchaseSuccessfulE(productIdentifier,1);
	}
	
	
	
	public static void restoreTransactionsFailed(string error)//Evento disparado quando com request para receber os itens comprados falha. Retorna mensagem de erro. 
	
	{		
		Debug.Log("\n\n[BillingEvents] restoreTransactionsFailed");
		
		if( restoreTransactionsFailedE != null)
		
			restoreTransactionsFailedE(error);
	}
	
	
	public static void restoreTransactionsFinished()//Evento disparado quando a requisição de compras anteriores é concluida.
	
	{
		Debug.Log("\n\n[BillingEvents] restoreTransactionsFinished");
		if( restoreTransactionsFinishedE != null)
		

			restoreTransactionsFinishedE();
	}

	/// <summary>
	/// Instance method, reachable only through the OnEnable subscription.
	/// </summary>
	private void purchaseRefundedEvent(string productId){
		Debug.Log("\n\n[BillingEvents] purchaseRefundedEvent");
		if(purchaseRefundedEventE != null)
			purchaseRefundedEventE (productId);
	}
	
}

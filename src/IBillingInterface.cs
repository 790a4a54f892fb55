/*
 * Declares in-app billing operations that all return void, so callers learn outcomes only through
 * callbacks. PersistentObject calls init with its key before canMakePayments, and calls
 * stopBillingService on quit.
 */
using UnityEngine;

public interface IBillingInterface
{
    void init(string publicKey);
    
    void canMakePayments();
    
    void purchaseProduct(string productIdentifier, int quantity);
    
    void requestProductData(string[] productIdentifiers);
    
    void restoreCompletedTransactions();
    
    void validateAutoRenewableReceipt(string base64EncodedTransactionReceipt, string secret, bool isTest);
    
    void validateReceipt(string base64EncodedTransactionReceipt, bool isTest);
    
    void stopBillingService();
}

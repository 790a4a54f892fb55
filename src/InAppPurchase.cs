/*
 * Awake fills PersistentObject.productsNumCoins from the two parallel arrays, and GetProductCoins
 * reads it back by product id. BuyPack checks checkCanBuy, shows the wait window and asks billing
 * for one unit of the pack's product. GetFreeCoins opens the ad offers, and UpdateGetCoinsScene
 * refreshes the Credits text with Profile.TotalCoins.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The coin packs sold through billing (productIds and productCoins by pack index) and the free coins offers.
/// </summary>
public class InAppPurchase : MonoBehaviour 
{
	public string[] productIds;
	public int[] productCoins;
	
	private static InAppPurchase _instance;
	public static InAppPurchase Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (InAppPurchase) FindObjectOfType(typeof(InAppPurchase));
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		_instance = this;
		PersistentObject.productsNumCoins = new Hashtable();
		// productCoins needs at least as many entries as productIds, and a repeated id keeps the
		// last count.
		for(int i = 0; i < productIds.Length; i++)
		{
			PersistentObject.productsNumCoins[productIds[i]] = productCoins[i];
		}
	}
	
	public static void BuyPack(int index)
	{
		if(!PersistentObject.Instance.checkCanBuy())
		{
			return;
		}
		Alert.ShowWaitWindow();
		PersistentObject.Instance.billObj.purchaseProduct(Instance.productIds[index], 1);
	}
	
	public static void GetFreeCoins()
	{
		PersistentObject.Instance.adObj.ShowOffers();
	}
	
	public static void UpdateGetCoinsScene()
	{
		GetCoinsManager manager = (GetCoinsManager) FindObjectOfType(typeof(GetCoinsManager));
		GetCoinsManager.credits = manager.transform.FindChild("Credits").GetComponent<SpriteText>();
		GetCoinsManager.UpdateCredits(Profile.TotalCoins.ToString());
	}
	
	public static int GetProductCoins(string productId)
	{
		return (int) PersistentObject.productsNumCoins[productId];
	}
}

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
	
	/// <summary>
	/// The coins text of the get coins scene is the child "Credits" of its GetCoinsManager.
	/// </summary>
	public static void UpdateGetCoinsScene()
	{
		GetCoinsManager manager = (GetCoinsManager) FindObjectOfType(typeof(GetCoinsManager));
		GetCoinsManager.credits = manager.transform.FindChild("Credits").GetComponent<SpriteText>();
		GetCoinsManager.UpdateCredits(Profile.TotalCoins.ToString());
	}
	
	/// <summary>
	/// 0 for a product that is not sold here.
	/// </summary>
	public static int GetProductCoins(string productId)
	{
		object coins = PersistentObject.productsNumCoins[productId];
		return coins == null ? 0 : (int) coins;
	}
}

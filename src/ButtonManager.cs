/*
 * Coin shop screen. At Start it shows Profile.TotalCoins, then every timeToUpdateCurrency seconds
 * it asks PersistentObject to query points. Any string that OnTapjoyUpdated delivers is written
 * straight into the coin label. BuyPack1 to BuyPack5 map onto pack indices 0 to 4.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
	public SpriteText totalCoins;
	
	private float elapsedTime;
	public float timeToUpdateCurrency = 5.0f;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		totalCoins.Text = Profile.TotalCoins.ToString();
		elapsedTime = 0;
		
		
	}
	
	void OnEnable()
	{
		
		// The handler is attached in OnEnable and removed in OnDisable, so a disabled screen gets
		// no label updates and leaves no handler on the static event.
		PersistentObject.OnTapjoyUpdated += updateCurrency;
	}
	
	void OnDisable()
	{
		PersistentObject.OnTapjoyUpdated -= updateCurrency;
	}
	
	void updateCurrency(string str)
	{
		totalCoins.Text = str;
	}

		// Update is called once per frame
	void Update ()
	{
		elapsedTime += Time.deltaTime;
		if (elapsedTime > timeToUpdateCurrency)
		{
			elapsedTime = 0.0f;
			PersistentObject.Instance.queryTapPoints();
		}
	}
	
	public void BuyPack1 ()
	{
		InAppPurchase.BuyPack(0);
	}
	
	public void BuyPack2 ()
	{
		InAppPurchase.BuyPack(1);
	}
	
	public void BuyPack3 ()
	{
		InAppPurchase.BuyPack(2);
	}
	
	public void BuyPack4 ()
	{
		InAppPurchase.BuyPack(3);
	}
	
	public void BuyPack5 ()
	{
		InAppPurchase.BuyPack(4);
	}
	
	public void GetFreeCoins()
	{
		FlurryAgent.logEvent("Free coins screen");
		InAppPurchase.GetFreeCoins();
	}
}

/*
 * A persistent singleton that sets up the ad/currency provider and the billing service at startup,
 * then keeps the player's coin counters in Profile in step with both. Start publishes Instance,
 * fills a fresh Profile on first run, initialises the ad provider and requests the tap point
 * balance, then initialises billing. The outstanding ad requests are tracked by the
 * queriedTapPoints and queryDisplayAd flags, which Update polls each frame until the provider
 * reports done or error. Billing outcomes arrive as BillingEvents callbacks. Tap point gains and
 * purchases add coins, save Profile and raise OnTapjoyUpdated with the new total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersistentObject : MonoBehaviour {
    /// <summary>
    /// The ad provider, assigned in initTapJoy. Every ad method here dereferences it, so initTapJoy
    /// must run before any of them.
    /// </summary>
    public IAdInterface adObj;

    /// <summary>
    /// Set while a tap point balance request is outstanding. Update clears it once the status
    /// becomes done or error.
    /// </summary>
    bool queriedTapPoints = false;
    /// <summary>
    /// Set while a banner request is pending. Update clears it on done or error. hideAd also clears
    /// it, which stops Update from marking a still-loading banner as shown.
    /// </summary>
    bool queryDisplayAd = false;
    /// <summary>
    /// Becomes true only when Update sees the display ad finish loading. hideAd destroys the banner
    /// only while this is set.
    /// </summary>
    bool isBannerShowed = false;

    /// <summary>
    /// initTapJoy passes this and tapJoySecretKey to the provider's init, reading them through
    /// Instance.
    /// </summary>
    public string tapJoyAppID;
    public string tapJoySecretKey;
	public string tapJoyAppIdIOS;
	public string tapJoySecretKeyIOS;
	
    /// <summary>
    /// Assigned at the top of Start. initTapJoy reads its credentials through this field, so it
    /// depends on Start having set it.
    /// </summary>
    public static PersistentObject Instance = null;
    public static Hashtable productsNumCoins;

    public IBillingInterface billObj;
    /// <summary>
    /// checkCanBuy requires this. Start sets it true straight after billing init, without waiting
    /// for a product list.
    /// </summary>
    public bool HasProductInfo=false;
	public string androidBillingKey;
	public string appPackageName = "com.draladex.skyriserunner";
	/// <summary>
	/// While true, checkCanBuy picks the SystemAlert3 text instead of SystemAlert4 when product
	/// info is missing. The product list handlers set it false.
	/// </summary>
	public bool ProcessingProductList = true;
	/// <summary>
	/// Start forces this false, so checkCanBuy refuses purchases until billingSupportedEvent
	/// reports the platform's answer.
	/// </summary>
	public bool billingSupported = true;
	
    public delegate void stringDelegate(string str);
    /// <summary>
    /// Raised with Profile.TotalCoins as a string after coin changes. It is static, so subscribers
    /// stay attached across scenes until they remove themselves.
    /// </summary>
    public static event stringDelegate OnTapjoyUpdated;

    // Initialization
    void Start ()
    {
		Debug.Log("---PersistentObject---");
        Instance = this;

        // Purchases stay blocked from here until billingSupportedEvent arrives.
        billingSupported = false;
        
        BillingEvents.purchaseSuccessfulE += purchaseSucceededEvent;
        isBannerShowed = false; //to make sure we dont try to destroy it when its not yet created
        AudioListener.volume = 0;
        Application.targetFrameRate = 1000;
        // Keeps this object, together with its event subscriptions and pending request flags,
        // alive across scene loads.
        DontDestroyOnLoad(gameObject);
        // A null userId marks a first run. A new GUID becomes the user ID sent to the ad provider,
        // and all three coin counters start at zero before the profile is saved.
        if (Profile.userId == null)
        {
            Profile.userId = System.Guid.NewGuid().ToString();
            Profile.TotalCoins = 0;
            Profile.TapCoins = 0;
            Profile.BillingCoins = 0;
            Profile.Save();
        }
        // initTapJoy must come before queryTapPoints, because queryTapPoints uses adObj.
        initTapJoy();
        queryTapPoints();
       
        billObj = BillAndroid.getInstance();
        billObj.init(androidBillingKey);
        // Because this is set here and never cleared, checkCanBuy in practice depends only on
        // billingSupported.
        HasProductInfo = true;

        if (billObj != null)
        {
            billObj.canMakePayments();
        }
        else
        {
            Debug.Log("----billObj not created-----");
        }
    }

    /// <summary>
    /// Creates the ad provider, passes it the credentials and the profile's user ID, and prepares
    /// video ads.
    /// </summary>
    public void initTapJoy()
    {
        adObj = AdAndroid.getInstance();
        adObj.init(Instance.tapJoyAppID, Instance.tapJoySecretKey, "affl");
        adObj.SetUserID(Profile.userId);
        adObj.InitVideoAd();
    }
    
    /// <summary>
    /// Starts an asynchronous balance request. The result is read in Update once the status reports
    /// done.
    /// </summary>
    public void queryTapPoints()
    {
        adObj.GetTapPoints();
        queriedTapPoints = true;
    }

    /// <summary>
    /// Requests a banner at (x, y) after pulling the coordinates back on screen. Nothing happens
    /// when the SAMSUNG, OUYA, KINDLE or KINDLEFIRE define is set.
    /// </summary>
    public void displayAd(int x, int y)
    {
        Debug.Log("[PersistentObject] displayAd ANTES IF ");
        
		if(Defines.CheckDefine(DefineName.SAMSUNG) || Defines.CheckDefine(DefineName.OUYA) ||
		   Defines.CheckDefine(DefineName.KINDLE) || Defines.CheckDefine(DefineName.KINDLEFIRE))
			return;

        Debug.Log("[PersistentObject] displayAd DEPOIS IF ");
        
        // A negative value becomes 0. A value past the edge snaps to the edge minus 160 for x or
        // minus 50 for y, so on a 1280-wide screen x = 1300 becomes 1120. A value exactly equal to
        // the width or height is left as is.
        if (x < 0)
            x = 0;
        else if (x > Screen.width)
            x = Screen.width - 160;

        if (y < 0)
            y = 0;
        else if (y > Screen.height)
            y = Screen.height - 50;

        adObj.SetBannerAdSize("640X100");
        adObj.MoveDisplayAd(x, y);
        adObj.GetDisplayAd();
        // Update polls the display ad status while this is set, and records the banner as shown
        // when it loads.
        queryDisplayAd = true;
    }

    /// <summary>
    /// Destroys the banner only if it finished loading. If a request is still pending, it just
    /// stops tracking that request and returns. The same platform defines as in displayAd skip it.
    /// </summary>
    public void hideAd()
    {
		if(Defines.CheckDefine(DefineName.SAMSUNG) || Defines.CheckDefine(DefineName.OUYA) ||
		   Defines.CheckDefine(DefineName.KINDLE) || Defines.CheckDefine(DefineName.KINDLEFIRE))
			return;
        if (!isBannerShowed)
        {
            if (queryDisplayAd)
                queryDisplayAd = false;
            return;
        }
        adObj.DestroyAdBanner();
        isBannerShowed = false;
    }

    /// <summary>
    /// Treats totalPoints as the provider's running total and credits only the increase over the
    /// stored TapCoins. For example, with 30 stored and a new total of 50, 20 coins are added to
    /// TotalCoins and 50 is stored. A total at or below the stored value changes nothing.
    /// </summary>
    private void upadateTapPoints(int totalPoints) {
        int pointsEarned = totalPoints - Profile.TapCoins;
        if (pointsEarned > 0) {
            Profile.TapCoins = totalPoints;
            Profile.TotalCoins += pointsEarned;
            Profile.Save();

            // The gain is reported to Flurry as PointsEarned.
            Dictionary<string, string> flurryParameters = new Dictionary<string, string>();
            flurryParameters.Add("PointsEarned", pointsEarned.ToString());
            FlurryAgent.logEvent("Tapjoy - Points Earned Event", flurryParameters, false);
        }
    }

    /// <summary>
    /// Applies the same balance handling as Update's poll to a total delivered directly. Listeners
    /// are notified whenever the total differs from TapCoins, even if it dropped and no coins were
    /// added.
    /// </summary>
    private void onIOSPointsReceived(int totalPoints) {
        if (totalPoints != Profile.TapCoins) {
            upadateTapPoints(totalPoints);

            if (OnTapjoyUpdated != null)
                OnTapjoyUpdated(Profile.TotalCoins.ToString());
        }
    }

    /// <summary>
    /// Polls both outstanding ad requests every frame. Any status other than done or error leaves
    /// the flag set, so the check repeats on the next frame.
    /// </summary>
    void Update () {
        if (queriedTapPoints) {
            if (adObj.GetTapPointsDataStatus() == TapjoyStatus.TJC_STATUS_DONE) {
                GetCoinsManager.label = "Total TapPoints: " + adObj.QueryTapPoints().ToString();
                int pointsAmount     = adObj.QueryTapPoints();

                // As in onIOSPointsReceived, listeners hear about any difference, including a drop
                // that credits nothing.
                if(pointsAmount != Profile.TapCoins)
                {
                    upadateTapPoints(pointsAmount);   

                    if (OnTapjoyUpdated != null)
                        OnTapjoyUpdated(Profile.TotalCoins.ToString());
                }

                queriedTapPoints = false;
            }
            else if (adObj.GetTapPointsDataStatus() == TapjoyStatus.TJC_STATUS_ERROR) {
                GetCoinsManager.label = "Get Tap Points failed";
                queriedTapPoints = false;
            }
        }
        
        if (queryDisplayAd) {
            if (adObj.GetDisplayAdDataStatus() == TapjoyStatus.TJC_STATUS_DONE) {
                // Once loaded, the banner is refreshed and marked as shown so that hideAd can
                // later destroy it.
                adObj.RefreshDisplayAd();
                queryDisplayAd = false;
                isBannerShowed = true;
            }
            else if (adObj.GetDisplayAdDataStatus() == TapjoyStatus.TJC_STATUS_ERROR) {
                GetCoinsManager.label = "Get Display Ad failed";
                queryDisplayAd = false;
            }
        }
    }
    
    /// <summary>
    /// Closes the wait window and credits the coins InAppPurchase maps to productId into both
    /// BillingCoins and TotalCoins, then saves and notifies listeners.
    /// </summary>
    public void purchaseSucceededEvent(string productId, int amount)
    {
        Alert.HideWaitWindow();
        int coins = InAppPurchase.GetProductCoins(productId);
        Profile.BillingCoins += coins;
        Profile.TotalCoins += coins;
        Profile.Save();

        if (OnTapjoyUpdated != null)
            OnTapjoyUpdated(Profile.TotalCoins.ToString());

        Debug.Log("[PersistentObject] -----------------------------------------");
        Debug.Log("[PersistentObject] purchaseSucceededEvent coins: " + coins);
        Debug.Log("[PersistentObject] -----------------------------------------");

        Dictionary<string, string> flurryParameters = new Dictionary<string, string>();
        flurryParameters.Add("Product", productId);
        FlurryAgent.logEvent("Amount of coins bought", flurryParameters, false);

        // On the first purchase ever, AlreadyBoughtItem is set and the play time until that
        // purchase is logged as an hour bucket.
        if(!Profile.AlreadyBoughtItem) {
            Profile.AlreadyBoughtItem = true;

            string delta = GetTimeSinceCreation();

            flurryParameters.Clear();
            flurryParameters.Add("Time", delta + " hours");
            FlurryAgent.logEvent("Time to first coin buy", flurryParameters, false);
        }

        // In EquipScene, the inventory manager's coin display is refreshed directly.
        if(Application.loadedLevelName.Equals("EquipScene"))
        {
            InventoryEquipmentManager eq_Manager = (InventoryEquipmentManager)FindObjectOfType(typeof(InventoryEquipmentManager));
            eq_Manager.UpdateCoins();
        }
    }

    /// <summary>
    /// Adds saved PlayTime to the time since the last save and truncates the sum to whole seconds.
    /// Two integer divisions by 60 then give whole hours. For example, 10799.9 s becomes 10799,
    /// then 179, then 2 hours. NumberGroups turns this into one of the range labels below.
    /// </summary>
    private string GetTimeSinceCreation() {
        ulong delta = (ulong)((float)Profile.PlayTime + (Time.time - Profile.lastSaveTime));
        delta = delta / 60 / 60;

        Dictionary<string, float> hourRanges = new Dictionary<string, float>();
        hourRanges.Add("(0 to 2)", 2);
        hourRanges.Add("(2 to 4)", 4);
        hourRanges.Add("(4 to 6)", 6);
        hourRanges.Add("(6 to 12)", 12);
        hourRanges.Add("(12 to 24)", 24);
        hourRanges.Add("(More than 24)", float.MaxValue);

        return NumberGroups.Get(hourRanges, delta);
    }
    
    /// <summary>
    /// Subscribes the billing handlers each time the object is enabled. OnDisable removes the same
    /// set, so re-enabling does not attach duplicates.
    /// </summary>
    void OnEnable()
    {
        BillingEvents.billingSupportedEventE += billingSupportedEvent;
        BillingEvents.purchaseCancelledE += purchaseCancelledEvent;
        BillingEvents.receiptValidationRawResponseReceivedE += purchaseSignatureVerifiedEvent;
        BillingEvents.purchaseRefundedEventE += purchaseRefundedEvent;
        BillingEvents.restoreTransactionsFinishedE += transactionsRestoredEvent;
        BillingEvents.restoreTransactionsFailedE += transactionRestoreFailedEvent;
        BillingEvents.purchaseFailedE += purchaseFailedEvent;
        BillingEvents.productListRequestFailedE += HandleBillingEventsproductListRequestFailedE;

    }

    /// <summary>
    /// Marks product info available only for a non-empty list, and ends the processing state either
    /// way.
    /// </summary>
    private void HandleBillingEventsproductListReceivedE(System.Collections.Generic.List<StoreKitProduct> obj)
    {
        Debug.Log("[PersistentObject] HandleBillingEventsproductListReceivedE listCount: " + obj.Count);
        if(obj.Count > 0){
            HasProductInfo = true;
        }        
        ProcessingProductList = false;
    }
    
    /// <summary>
    /// Shows the failure text to the player and ends the processing state, which switches the alert
    /// that checkCanBuy uses.
    /// </summary>
    private void HandleBillingEventsproductListRequestFailedE(string obj)
    {
        Alert.ShowMessage(LanguageManager.GetText("SystemAlert0"), obj, LanguageManager.GetText("SystemAlert1"));
        Debug.Log("[PersistentObject] HandleBillingEventsproductListRequestFailedE: " + obj);
        ProcessingProductList = false;
    }

    void OnDisable()
    {
        BillingEvents.billingSupportedEventE -= billingSupportedEvent;
        BillingEvents.purchaseCancelledE -= purchaseCancelledEvent;
        BillingEvents.purchaseRefundedEventE -= purchaseRefundedEvent;
        BillingEvents.receiptValidationRawResponseReceivedE -= purchaseSignatureVerifiedEvent;
        BillingEvents.purchaseRefundedEventE -= purchaseRefundedEvent;
        BillingEvents.restoreTransactionsFinishedE -= transactionsRestoredEvent;
        BillingEvents.restoreTransactionsFailedE -= transactionRestoreFailedEvent;
        BillingEvents.purchaseFailedE -= purchaseFailedEvent;
        BillingEvents.productListRequestFailedE -= HandleBillingEventsproductListRequestFailedE;
    }
    
    /// <summary>
    /// Returns true only when billing is supported and product info is present. Otherwise it shows
    /// one of three alerts (still processing, no product info, billing unsupported) and returns
    /// false.
    /// </summary>
    public bool checkCanBuy(){
        if(billingSupported) {
            if(HasProductInfo){
                Debug.Log("[PersistentObject] checkCanBuy: Can Buy Items");
                return true;
            }else{
                if(ProcessingProductList){
                    Alert.ShowMessage(LanguageManager.GetText("SystemAlert2"), LanguageManager.GetText("SystemAlert3"), LanguageManager.GetText("SystemAlert1"));
                }else{
                    Alert.ShowMessage(LanguageManager.GetText("SystemAlert2"), LanguageManager.GetText("SystemAlert4"), LanguageManager.GetText("SystemAlert1"));
                }
                Debug.Log("[PersistentObject] checkCanBuy: Product not available yet");
            }
        }else{
            Alert.ShowMessage(LanguageManager.GetText("SystemAlert2"), LanguageManager.GetText("SystemAlert5"), LanguageManager.GetText("SystemAlert1"));
            Debug.Log("[PersistentObject] checkCanBuy: Billing system not available");
        }
        return false;
    }
    
    /// <summary>
    /// Stores the platform's answer, which gates checkCanBuy, and alerts the player when billing is
    /// unavailable.
    /// </summary>
    private void billingSupportedEvent(bool isSupported)
    {
        GetCoinsManager.label = "billingSupportedEvent: " + isSupported;
        Debug.Log("\n\n[PersistentObject] billingSupportedEvent: " + isSupported + "\n\n"); 
        
        billingSupported = isSupported;
        if(!billingSupported) {
            Alert.ShowMessage(LanguageManager.GetText("SystemAlert6"), LanguageManager.GetText("SystemAlert7"), LanguageManager.GetText("SystemAlert1"));
            Debug.Log("\n\n[PersistentObject] You cannot buy coins. Check your mobile account.\n\n");
        }
    }

    // Only available on Android.
    private void purchaseSignatureVerifiedEvent(string signedData, string signature)
    {
        GetCoinsManager.label = "purchaseSignatureVerifiedEvent: " + signedData + ", signature: " + signature + "\n\n";
        Debug.Log("\n\n[PersistentObject] purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature + "\n\n");
    }
    
    /// <summary>
    /// Closes the wait window. No coins change.
    /// </summary>
    private void purchaseCancelledEvent(string productId)
    {
        GetCoinsManager.label = "purchaseCancelledEvent: " + productId;
        Debug.Log("\n\n[PersistentObject] purchaseCancelledEvent: " + productId +"\n\n");
        Alert.HideWaitWindow();
    }

    private void purchaseRefundedEvent(string productId)
    {
        GetCoinsManager.label = "purchaseRefundedEvent: " + productId;
        Debug.Log("\n\n[PersistentObject] purchaseRefundedEvent: " + productId + "\n\n");        
    }

    /// <summary>
    /// Closes the wait window and shows the failing product id in an alert.
    /// </summary>
    private void purchaseFailedEvent(string productId)
    {
        Debug.Log("\n\n[PersistentObject] purchaseFailedEvent: " + productId + "\n\n");
        Alert.HideWaitWindow();
        Alert.ShowMessage(LanguageManager.GetText("SystemAlert8"), productId, LanguageManager.GetText("SystemAlert1"));
    }

    // iOS only event - fired after restoreCompletedTransactions finishes.
    private void transactionsRestoredEvent()
    {
        GetCoinsManager.label = "transactionsRestoredEvent";
        Debug.Log("\n\n[PersistentObject] transactionsRestoredEvent\n\n");
    }
    
    private void transactionRestoreFailedEvent(string error)
    {
        GetCoinsManager.label = "transactionRestoreFailedEvent: " + error;
        Debug.Log("\n\n[PersistentObject] transactionRestoreFailedEvent: " + error + "\n\n");
    }

    /// <summary>
    /// Stops the billing service on exit, if the service was obtained.
    /// </summary>
    void OnApplicationQuit() {
        if(billObj != null){
            billObj.stopBillingService();
        }
    }
}

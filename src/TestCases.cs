/*
 * Debug harness that draws one GUI button per test case and drives a remote item and currency
 * client. WriteFile and ReadFile round-trip a small record through a binary file in the persistent
 * data folder. The network tests depend on order: QueryAccountID sets mOwnID,
 * AppInstallationFirstSync fills the store list, and the buy and delete tests refuse to run until
 * that list has a nonzero version. Each response handler unsubscribes itself after its first call,
 * so every sync subscribes them again.
 */
using UnityEngine;
using System.IO;
using CynoRex.Data;

public class TestCases : MonoBehaviour
{
    /// <summary>
    /// Start subscribes to its Client without a null check, so this must be set before the object
    /// starts.
    /// </summary>
    public IlsClientComponent ClientComponent;
    public TestCaseButtonLayout mTestCaseButtonLayout;

    /// <summary>
    /// Account id received in getId. Zero means no id has arrived yet, and AppInstallationFirstSync
    /// and JustSync return early while it is zero.
    /// </summary>
    private int mOwnID;

    //Info do jogo nova Lib
    private string mGameName = "SkylandRunner";
    /// <summary>
    /// Local currency change sent with each full sync; its total is reset to zero whenever the
    /// server reports a currency total.
    /// </summary>
    private CurrencyObj mUserCurrencyLocal = new CurrencyObj();
    private CurrencyObj mUserCurrencyTotalServer = new CurrencyObj();

    /// <summary>
    /// Items the user owns. The buy and delete tests change it locally before syncing, and
    /// userItemsChange replaces it with the server's copy.
    /// </summary>
    private ItemList mUserItems = new ItemList();
    /// <summary>
    /// Store list. Version 0 means no store response has arrived, which blocks BuyItemsAndSync and
    /// DeleteItemsAndSync.
    /// </summary>
    private ItemList mStoreItems = new ItemList();
    /// <summary>
    /// Only ever cleared, when the client raises OnCanFreeUserLocalCache.
    /// </summary>
    private ItemList mUserItemsRelative = new ItemList();

    [System.Serializable]
    private class DataToSave
    {
        public int integer;
        public string str;
    }

    /// <summary>
    /// Saves the integer 5 and a fixed text; ReadFile logs them back when the file can be read.
    /// </summary>
    void WriteFile()
    {
        Debug.Log("Writing file: " + getFilename());
        DataToSave dts = new DataToSave();
        dts.integer = 5;
        dts.str = "Alou";
        binDataSave(dts);
    }

    void ReadFile()
    {
        Debug.Log("Reading file: " + getFilename());
        DataToSave dts = binDataLoad();
        if (dts == null)
        {
            Debug.Log("Error to open file");
            return;
        }
        Debug.Log("Content Loaded: " + dts.integer.ToString() + " " + dts.str);
    }

    private static string getFilename()
    {
        return Application.persistentDataPath + "/save.bin";
    }
    /// <summary>
    /// Reads the layout that binDataSave writes: a 4-byte int, a bool that says whether a string
    /// follows, then the string. Any exception, such as a missing or short file, is swallowed and
    /// null is returned. The stream is closed in finally in every case.
    /// </summary>
    private static DataToSave binDataLoad()
    {
        Stream stream = null;
        DataToSave dts = null;
        try
        {
            stream = new FileStream(getFilename(),
                                      FileMode.Open,
                                      FileAccess.Read,
                                      FileShare.None);
            BinaryReader reader = new BinaryReader(stream);
            DataToSave loaded = new DataToSave();
            loaded.integer = reader.ReadInt32();
            bool hasStr = reader.ReadBoolean();
            // A false flag restores str as null, which keeps null apart from empty text, since
            // empty text is written with a true flag.
            loaded.str = hasStr ? reader.ReadString() : null;
            dts = loaded;

        }
        catch
        {
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
        }
        return dts;
    }

    /// <summary>
    /// FileMode.Create truncates any existing file. Exceptions are swallowed, so a failed save is
    /// not reported here.
    /// </summary>
    private static void binDataSave(DataToSave v)
    {
        Stream stream = null;
        try
        {
            stream = new FileStream(getFilename(),
                                      FileMode.Create,
                                      FileAccess.Write, FileShare.None);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(v.integer);
            // The presence flag comes first because BinaryWriter.Write(string) throws on null.
            writer.Write(v.str != null);
            if (v.str != null)
            {
                writer.Write(v.str);
            }
            writer.Flush();

        }
        catch
        {
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
        }
    }


	// Use this for initialization
	void Start()
    {
        // Creates the button layout, binds each test method under a label, and routes client
        // connection errors to errorMessage.
        mTestCaseButtonLayout = new TestCaseButtonLayout();
        mTestCaseButtonLayout.addButton("WriteFile",                new TestCaseButtonLayout.DelegateVoid(WriteFile));
        mTestCaseButtonLayout.addButton("ReadFile", new TestCaseButtonLayout.DelegateVoid(ReadFile));
        

        mTestCaseButtonLayout.addButton("QueryAccountID", new TestCaseButtonLayout.DelegateVoid(QueryAccountID));
        mTestCaseButtonLayout.addButton("AppInstallationFirstSync", new TestCaseButtonLayout.DelegateVoid(AppInstallationFirstSync));
        mTestCaseButtonLayout.addButton("BuyItemsAndSync", new TestCaseButtonLayout.DelegateVoid(BuyItemsAndSync));
        mTestCaseButtonLayout.addButton("DeleteItemsAndSync", new TestCaseButtonLayout.DelegateVoid(DeleteItemsAndSync));
        mTestCaseButtonLayout.addButton("JustSync", new TestCaseButtonLayout.DelegateVoid(JustSync));
        mTestCaseButtonLayout.addButton("SubtractCoinSync", new TestCaseButtonLayout.DelegateVoid(SubtractCoinSync));
        mTestCaseButtonLayout.addButton("CommitBuy", new TestCaseButtonLayout.DelegateVoid(CommitBuy));

        ClientComponent.Client.OnConnectionError += this.errorMessage;
	}
	
	// Update is called once per frame
	void Update()
    {
        
	}

    void OnGUI()
    {
        mTestCaseButtonLayout.drawOnGui();
        string textLongMessage = string.Empty;
        // When ClientComponent is null, an empty label is drawn instead.
        if (ClientComponent != null)
        {
            textLongMessage = ClientComponent.Client.labelText;
        }
        GUI.Label(new Rect(15, 15, 200, 20), textLongMessage);
    }

    void OnDrawGizmos()
    {
        mTestCaseButtonLayout.checkParametersRange();
    }


    void errorMessage(string message)
    {
        Debug.LogError(" errorMessage -- " + message);
    }

    void CheckInternetConnection()
    {
        Debug.Log(" -- CheckInternetConnection -- ");
        //http://forum.unity3d.com/threads/68938-How-can-you-tell-if-there-exists-a-network-connection-of-any-kind
        Debug.Log("Not implemented -- see http://forum.unity3d.com/threads/68938-How-can-you-tell-if-there-exists-a-network-connection-of-any-kind for reference");
    }

    /// <summary>
    /// Maps Android to "a" and every other platform to "i". It then requests an id with fixed test
    /// account values and the device identifier, and getId receives the answer.
    /// </summary>
    void QueryAccountID()
    {
        Debug.Log(" -- QueryAccountID -- ");
        string plat=string.Empty;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                plat = "a";
                break;                

            case RuntimePlatform.IPhonePlayer:
                plat = "i";
                break;

            default:
                plat = "i";
                break;
        }

        string devUID = SystemInfo.deviceUniqueIdentifier;
        //teste SOOOOOOOOOOOOOOOOOOOO codigo fake para teste
        string accountUID = "GameCenterAcc_test";
        string accountAlias = "GameCenterAlias_test";
        Debug.Log(" game:SkylandRunner platform:" + plat + " accUID: " + accountUID + " devUID:" + devUID + " accAlias:" + accountAlias);
        ClientComponent.Client.OnGetID += this.getId;
        ClientComponent.Client.getId(mGameName, plat, accountUID, devUID, accountAlias);
    }

    /// <summary>
    /// Detaches itself and resets the local and server currency and item copies to version 0 and
    /// empty before storing the id. If the server returns 0, the later tests still treat the
    /// account as missing.
    /// </summary>
    void getId(int id)
    {
        Debug.Log(" show ID response -- "+ id.ToString());
        ClientComponent.Client.OnGetID -= this.getId;
        mUserCurrencyLocal.version = 0;
        mUserCurrencyLocal.total = 0;
        mUserCurrencyTotalServer.version = 0;
        mUserCurrencyTotalServer.total = 0;
        mUserItems.version = 0;
        mUserItems.items.Clear();
        mStoreItems.version = 0;
        mStoreItems.items.Clear();

        mOwnID = id;
    }
    /// <summary>
    /// Clears the same state as getId, attaches all four response handlers and sends a store-only
    /// sync.
    /// </summary>
    void AppInstallationFirstSync()
    {
        Debug.Log(" -- AppInstallationFirstSync -- ");

        if (mOwnID == 0)
        {
            Debug.Log(" -- Must Call QueryAccountID before using this -- ");
            return;
        }
        mUserCurrencyLocal.version = 0;
        mUserCurrencyLocal.total = 0;
        mUserCurrencyTotalServer.version = 0;
        mUserCurrencyTotalServer.total = 0;
        mUserItems.version = 0;
        mUserItems.items.Clear();
        mStoreItems.version = 0;
        mStoreItems.items.Clear();
        ClientComponent.Client.OnStoreItemsChange += this.storeItemsChange;
        ClientComponent.Client.OnUserCurrencyChange += this.userCurrencyChange;
        ClientComponent.Client.OnUserItemsChange += this.userItemsChange;
        ClientComponent.Client.OnCanFreeUserLocalCache += this.clearInfoUserCacheToSever;
        ClientComponent.Client.sync(mGameName, mStoreItems);
    }

    void clearInfoUserCacheToSever()
    {
        Debug.Log(" clearInfoUserCacheToSever response -- ");
        mUserItemsRelative.items.Clear();
        ClientComponent.Client.OnCanFreeUserLocalCache -= this.clearInfoUserCacheToSever;
    }

    /// <summary>
    /// Replaces mStoreItems with the received list; its version then decides whether the buy and
    /// delete tests may run.
    /// </summary>
    void storeItemsChange(ItemList obj)
    {
        Debug.Log(" storeItemsChange response -- ");
        foreach (IlsItem item in obj.items)
        {
            Debug.Log("     item -- " + item.name);
        }
        mStoreItems = obj;
        ClientComponent.Client.OnStoreItemsChange -= this.storeItemsChange;
    }

    /// <summary>
    /// Keeps the server's currency and zeroes the local total, so a later sync carries no leftover
    /// change, such as the -1000 from SubtractCoinSync.
    /// </summary>
    void userCurrencyChange(CurrencyObj obj)
    {
        Debug.Log(" userCurrencyChange response -- ");
        mUserCurrencyTotalServer = obj;
        mUserCurrencyLocal.total = 0;
        Debug.Log("     CurrencyAmount -- " + mUserCurrencyTotalServer.total);
        ClientComponent.Client.OnUserCurrencyChange -= this.userCurrencyChange;
    }

    /// <summary>
    /// Replaces mUserItems as a whole, so amounts set locally by the buy or delete tests are
    /// dropped.
    /// </summary>
    void userItemsChange(ItemList obj)
    {
        Debug.Log(" userItemsChange response -- ");
        foreach (IlsItem item in obj.items)
        {
            Debug.Log("     item -- " + item.name);
        }
        mUserItems = obj;
        ClientComponent.Client.OnUserItemsChange -= this.userItemsChange;
    }

    /// <summary>
    /// Appends one entry with amount 1 for every store item, bumps the user list version and runs a
    /// full sync. For example, with 3 store items and version 2, the list gains 3 entries and goes
    /// to version 3.
    /// </summary>
    void BuyItemsAndSync()
    {
        if(mStoreItems.version == 0)
        {
            Debug.Log(" -- Must Call AppInstallationFirstSync before using this -- ");
            return;
        }

        Debug.Log(" -- BuyItemsAndSync -- ");
        foreach (IlsItem item in mStoreItems.items)
        {
            IlsItem i = new IlsItem(item);
            i.amount = 1;
            mUserItems.items.Add(i);
            
        }
        mUserItems.version++;
        ClientComponent.Client.OnStoreItemsChange += this.storeItemsChange;
        ClientComponent.Client.OnUserCurrencyChange += this.userCurrencyChange;
        ClientComponent.Client.OnUserItemsChange += this.userItemsChange;
        ClientComponent.Client.OnCanFreeUserLocalCache += this.clearInfoUserCacheToSever;
        ClientComponent.Client.sync(mGameName, mStoreItems, mUserItems, mUserCurrencyLocal);
    }

    /// <summary>
    /// Negates every owned amount, so 1 becomes -1, then bumps the version and syncs. Two calls
    /// without a server reply in between turn the amounts back to positive.
    /// </summary>
    void DeleteItemsAndSync()
    {
        if (mStoreItems.version == 0)
        {
            Debug.Log(" -- Must Call AppInstallationFirstSync before using this -- ");
            return;
        }

        Debug.Log(" -- DeleteItemsAndSync -- ");
        foreach (IlsItem item in mUserItems.items)
        {
            item.amount = -item.amount;
        }
        mUserItems.version++;
        ClientComponent.Client.OnStoreItemsChange += this.storeItemsChange;
        ClientComponent.Client.OnUserCurrencyChange += this.userCurrencyChange;
        ClientComponent.Client.OnUserItemsChange += this.userItemsChange;
        ClientComponent.Client.OnCanFreeUserLocalCache += this.clearInfoUserCacheToSever;
        ClientComponent.Client.sync(mGameName, mStoreItems, mUserItems, mUserCurrencyLocal);
    }

    /// <summary>
    /// Store-only sync that attaches only the store and cache handlers, so currency and user item
    /// updates are not handled.
    /// </summary>
    void JustSync()
    {
        if (mOwnID == 0)
        {
            Debug.Log(" -- Must Call QueryAccountID before using this -- ");
            return;
        }
        Debug.Log(" -- JustSync -- ");
        ClientComponent.Client.OnStoreItemsChange += this.storeItemsChange;
        ClientComponent.Client.OnCanFreeUserLocalCache += this.clearInfoUserCacheToSever;
        ClientComponent.Client.sync(mGameName, mStoreItems);
    }

    /// <summary>
    /// Sets the local change to -1000 instead of adding to it and bumps its version before a full
    /// sync. It does not check mOwnID first.
    /// </summary>
    void SubtractCoinSync()
    {
        Debug.Log(" -- SubtractCoinSync -- ");
        mUserCurrencyLocal.total = -1000;
        mUserCurrencyLocal.version ++;
        ClientComponent.Client.OnStoreItemsChange += this.storeItemsChange;
        ClientComponent.Client.OnUserCurrencyChange += this.userCurrencyChange;
        ClientComponent.Client.OnUserItemsChange += this.userItemsChange;
        ClientComponent.Client.OnCanFreeUserLocalCache += this.clearInfoUserCacheToSever;
        ClientComponent.Client.sync(mGameName, mStoreItems, mUserItems, mUserCurrencyLocal);
    }

    /// <summary>
    /// Commits a purchase of a fixed product id for mOwnID. The currency handler is attached so
    /// that a following currency update is stored, and BuyOK detaches itself after one call.
    /// </summary>
    public void CommitBuy()
    {
        ClientComponent.Client.OnUserCurrencyChange += this.userCurrencyChange;
        ClientComponent.Client.OnCommitBuy += this.BuyOK;

        ClientComponent.Client.commitBuy(mOwnID, "com.draladex.skylandrunner.coin_500");
    }
    public void BuyOK()
    {
        Debug.Log("BUYYYYYYYY OK!!!");
        ClientComponent.Client.OnCommitBuy -= this.BuyOK;
    }

    /// <summary>
    /// This test and the ones below it only log their name.
    /// </summary>
    void BuyByRealMoney()
    {
        Debug.Log(" -- BuyRealMoney -- ");
    }
    void BuyGameItemsAndSyncFromCache()
    {
        Debug.Log(" -- BuyGameItemsAndSyncFromCache -- ");
    }
    void CheckSyncWithNewShoppingItems()
    {
        Debug.Log(" -- CheckSyncWithNewShoppingItems -- ");
    }
    void CheckTapjoyCoinsFromSync()
    {
        Debug.Log(" -- CheckTapjoyCoinsFromSync -- ");
    }
    void CheckResetCacheAndSync()
    {
        Debug.Log(" -- CheckResetCacheAndSync -- ");
    }
    void CheckBuyRealMoneyError()
    {
        Debug.Log(" -- CheckBuyRealMoneyError -- ");
    }
    void CheckOfflineBuy()
    {
        Debug.Log(" -- CheckOfflineBuy -- ");
    }
    void NonAccountSetCheck()
    {
        Debug.Log(" -- NonAccountSetCheck -- ");
    }
}

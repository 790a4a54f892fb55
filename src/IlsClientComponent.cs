/*
 * IlsClientComponent creates an IlsClient in Awake and lends it its coroutine runner and
 * serverUrl. Each public call builds a Hashtable request and hands it to post, which starts
 * request as a coroutine. Only a successful OK answer reaches the call's handler, which updates
 * labelText and raises the matching events. sync sends the id that getId stores, which stays 0
 * until getId has succeeded.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using CynoRex.Data;
using CynoRex.Delegate;
using Utils;

/// <summary>
/// Holds the backend client; serverUrl is the backend's address, set in the editor.
/// </summary>
public class IlsClientComponent : MonoBehaviour
{
	/// <summary>
	/// Action names are appended directly to this value, so it needs its own trailing separator.
	/// </summary>
	public string serverUrl = string.Empty;
	public IlsClient Client;
	
	void Awake()
	{
		Client = new IlsClient(this);
	}
}

/// <summary>
/// Talks to the backend with JSON over HTTP POST (serverUrl + getId / sync / commitBuy). Each answer is
/// read by IlsSyncObj.parseJsonObject; a failed request or a KO answer raises OnConnectionError.
/// </summary>
public class IlsClient
{
	public event DelegateSingleString OnConnectionError;
	public event DelegateSingleInt OnGetID;
	public event DelegateItemList OnStoreItemsChange;
	public event DelegateItemList OnUserItemsChange;
	public event DelegateCurrencyObj OnUserCurrencyChange;
	public event DelegateVoid OnCanFreeUserLocalCache;
	public event DelegateVoid OnCommitBuy;
	
	/// <summary>
	/// Holds the status text of the last request: "action..." while it runs, then an OK or Error
	/// text.
	/// </summary>
	public string labelText = string.Empty;
	
	private IlsClientComponent component;
	private int ownId;
	
	private delegate void DelegateAnswer(IlsSyncObj data, string text);
	
	public IlsClient(IlsClientComponent component)
	{
		this.component = component;
	}
	
	public void getId(string game, string platform, string accountUID, string deviceUID, string accountAlias)
	{
		Hashtable req = new Hashtable();
		req["game"] = game;
		req["platform"] = platform;
		req["account"] = accountUID;
		req["device"] = deviceUID;
		req["alias"] = accountAlias;
		post("getId", req, delegate(IlsSyncObj data, string text) {
			bool success = false;
			// The handler decodes the raw text again and reads data.id. The number arrives as a
			// double, hence the cast before int.
			Hashtable answer = (Hashtable)JSON.JsonDecode(text, ref success);
			ownId = (int)((double)((Hashtable)answer["data"])["id"]);
			labelText = "ID " + ownId;
			if (OnGetID != null)
				OnGetID(ownId);
		});
	}
	
	/// <summary>
	/// Sends the store list version, and the user's items and currency delta when given; the server
	/// answers the currency total, the owned items and the store list.
	/// </summary>
	public void sync(string game, ItemList storeItems, ItemList userItems = null, CurrencyObj currency = null)
	{
		Hashtable req = new Hashtable();
		req["id"] = ownId;
		req["game"] = game;
		req["shop"] = versionTable(storeItems.version);
		if (userItems != null)
		{
			Hashtable my = versionTable(userItems.version);
			ArrayList items = new ArrayList();
			// Each item is serialized by its own createJsonHashtable into my.items, next to the
			// version.
			foreach (IlsItem item in userItems.items)
				items.Add(item.createJsonHashtable());
			my["items"] = items;
			req["my"] = my;
		}
		if (currency != null)
		{
			Hashtable cur = versionTable(currency.version);
			cur["value"] = currency.total;
			req["currency"] = cur;
		}
		post("sync", req, delegate(IlsSyncObj data, string text) {
			labelText = "Sync OK";
			if (data.currency != null && OnUserCurrencyChange != null)
				OnUserCurrencyChange(data.currency);
			if (data.myItems != null && OnUserItemsChange != null)
				OnUserItemsChange(data.myItems);
			if (data.shopItems != null && OnStoreItemsChange != null)
				OnStoreItemsChange(data.shopItems);
			// Raised after every successful sync, once the data events have fired.
			if (OnCanFreeUserLocalCache != null)
				OnCanFreeUserLocalCache();
		});
	}
	
	public void commitBuy(int id, string product)
	{
		Hashtable req = new Hashtable();
		// Uses the id passed in, not the ownId stored by getId.
		req["id"] = id;
		req["product"] = product;
		post("commitBuy", req, delegate(IlsSyncObj data, string text) {
			labelText = "Buy OK " + product;
			if (data.currency != null && OnUserCurrencyChange != null)
				OnUserCurrencyChange(data.currency);
			if (OnCommitBuy != null)
				OnCommitBuy();
		});
	}
	
	private static Hashtable versionTable(int version)
	{
		Hashtable ret = new Hashtable();
		ret["version"] = version;
		return ret;
	}
	
	private void post(string action, Hashtable req, DelegateAnswer answer)
	{
		labelText = action + "...";
		// Requests run as coroutines of the component's MonoBehaviour, so they stop if that object
		// is destroyed.
		component.StartCoroutine(request(action, req, answer));
	}
	
	private IEnumerator request(string action, Hashtable req, DelegateAnswer answer)
	{
		// The JSON request is sent UTF-8 encoded as the body; a WWW with a byte body sends a POST.
		WWW www = new WWW(component.serverUrl + action, Encoding.UTF8.GetBytes(JSON.JsonEncode(req)));
		yield return www;
		
		// A transport error ends the request before parsing, and the handler is not called.
		if (!string.IsNullOrEmpty(www.error))
		{
			fail(action + ": " + www.error);
			yield break;
		}
		IlsSyncObj data = IlsSyncObj.parseJsonObject(www.text);
		// Any result other than OK is reported together with the server's error text.
		if (data.result != "OK")
		{
			fail(action + ": " + data.error);
			yield break;
		}
		answer(data, www.text);
	}
	
	/// <summary>
	/// labelText is set even when nothing listens to OnConnectionError.
	/// </summary>
	private void fail(string message)
	{
		labelText = "Error " + message;
		if (OnConnectionError != null)
			OnConnectionError(message);
	}
}

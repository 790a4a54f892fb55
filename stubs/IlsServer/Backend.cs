// Stand-in for the game's backend service logic: in-memory accounts, currency, owned items, shop items and coin packs, answering the JSON IlsSyncObj reads.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace IlsServer
{
	public class Backend
	{
		class Account
		{
			public int id;
			public int currency;
			public int currencyVersion;
			public int itemsVersion;
			public SortedDictionary<int, int> owned = new SortedDictionary<int, int>();
		}

		class ShopItem
		{
			public int id;
			public string name;
			public bool consumable;
			public int cost;
		}

		readonly Dictionary<string, Account> byKey = new Dictionary<string, Account>();
		readonly Dictionary<int, Account> byId = new Dictionary<int, Account>();
		readonly int shopVersion = 1;
		readonly List<ShopItem> shop = new List<ShopItem> {
			new ShopItem { id = 1, name = "Extra Life", consumable = true, cost = 300 },
			new ShopItem { id = 2, name = "Starting Boost", consumable = true, cost = 500 },
			new ShopItem { id = 3, name = "Nature's Glove", consumable = false, cost = 2500 } };
		// A coin pack's product id ends in "coin_<coins>".
		static bool CoinPack(string product, out int coins)
		{
			coins = 0;
			int at = product == null ? -1 : product.LastIndexOf(".coin_");
			return at >= 0 && int.TryParse(product.Substring(at + 6), out coins);
		}

		public string Handle(string action, string body)
		{
			JsonNode req;
			try { req = JsonNode.Parse(body); }
			catch (System.Text.Json.JsonException) { return Ko("bad request"); }
			if (action == "getId")
				return Ok(new JsonObject { ["id"] = GetId(req) });
			Account acc;
			if (!byId.TryGetValue(Int(req["id"]), out acc))
				return Ko("unknown account");
			if (action == "sync")
				return Ok(Sync(acc, req));
			if (action == "commitBuy")
			{
				int coins;
				if (!CoinPack((string)req["product"], out coins))
					return Ko("unknown product");
				AddCurrency(acc, coins);
				return Ok(new JsonObject { ["currencyTotal"] = Currency(acc) });
			}
			return Ko("unknown action");
		}

		int GetId(JsonNode req)
		{
			string key = (string)req["game"] + "/" + (string)req["platform"] + "/" + (string)req["account"] + "/" + (string)req["device"];
			Account acc;
			if (!byKey.TryGetValue(key, out acc))
			{
				acc = new Account { id = byId.Count + 1 };
				byKey[key] = acc;
				byId[acc.id] = acc;
			}
			return acc.id;
		}

		JsonObject Sync(Account acc, JsonNode req)
		{
			JsonNode currency = req["currency"];
			if (currency != null && Int(currency["value"]) != 0)
				AddCurrency(acc, Int(currency["value"]));
			JsonNode my = req["my"];
			if (my != null && Int(my["version"]) > acc.itemsVersion)
			{
				SortedDictionary<int, int> owned = new SortedDictionary<int, int>();
				foreach (JsonNode item in my["items"].AsArray())
				{
					int id = Int(item["id"]);
					owned[id] = (owned.ContainsKey(id) ? owned[id] : 0) + Int(item["amount"]);
				}
				acc.owned.Clear();
				foreach (KeyValuePair<int, int> p in owned)
					if (p.Value > 0 && shop.Exists(x => x.id == p.Key))
						acc.owned[p.Key] = p.Value;
				acc.itemsVersion = Int(my["version"]);
			}
			JsonArray myItems = new JsonArray();
			foreach (KeyValuePair<int, int> p in acc.owned)
			{
				ShopItem s = shop.Find(x => x.id == p.Key);
				myItems.Add(new JsonObject { ["game_items_id"] = p.Key, ["amount"] = p.Value, ["consumable"] = s.consumable ? 1 : 0, ["name"] = s.name });
			}
			JsonArray shopItems = new JsonArray();
			foreach (ShopItem s in shop)
				shopItems.Add(new JsonObject { ["id"] = s.id, ["name"] = s.name, ["consumable"] = s.consumable ? 1 : 0, ["currency_cost"] = s.cost });
			return new JsonObject {
				["currencyTotal"] = Currency(acc),
				["items"] = new JsonObject {
					["my"] = new JsonObject { ["version"] = acc.itemsVersion, ["items"] = myItems },
					["shop"] = new JsonObject { ["version"] = shopVersion, ["items"] = shopItems } } };
		}

		void AddCurrency(Account acc, int amount)
		{
			acc.currency += amount;
			acc.currencyVersion++;
		}

		static JsonObject Currency(Account acc)
		{
			return new JsonObject { ["value"] = acc.currency, ["version"] = acc.currencyVersion };
		}

		// The client writes numbers either as JSON numbers or as strings (IlsItem.createJsonHashtable).
		static int Int(JsonNode n)
		{
			if (n == null)
				return 0;
			JsonValue v = n.AsValue();
			string s;
			return v.TryGetValue(out s) ? int.Parse(s) : (int)v.GetValue<double>();
		}

		static string Ok(JsonObject data)
		{
			return new JsonObject { ["result"] = "OK", ["data"] = data }.ToJsonString();
		}

		static string Ko(string error)
		{
			return new JsonObject { ["result"] = "KO", ["error"] = error }.ToJsonString();
		}
	}
}

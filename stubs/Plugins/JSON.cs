// Stand-in for the game's JSON plug-in (Utils.JSON): decodes to Hashtable/ArrayList/double/string/bool/null and encodes them back, through System.Text.Json.
using System.Collections;
using System.Text.Json;

namespace Utils
{
	public static class JSON
	{
		public static object JsonDecode(string json, ref bool success)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(json))
				{
					success = true;
					return ToObject(doc.RootElement);
				}
			}
			catch (System.Exception)
			{
				success = false;
				return null;
			}
		}

		public static string JsonEncode(object value)
		{
			return JsonSerializer.Serialize(value);
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Hashtable table = new Hashtable();
					foreach (JsonProperty p in e.EnumerateObject())
						table[p.Name] = ToObject(p.Value);
					return table;
				case JsonValueKind.Array:
					ArrayList list = new ArrayList();
					foreach (JsonElement i in e.EnumerateArray())
						list.Add(ToObject(i));
					return list;
				case JsonValueKind.Number: return e.GetDouble();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

/*
 * Serializable currency total paired with its version number, filled in by
 * IlsSyncObj.parseJsonObject.
 */
namespace CynoRex.Data
{
	[System.Serializable]
	public class CurrencyObj {
		
		public int total;
		public int version;
	}
}

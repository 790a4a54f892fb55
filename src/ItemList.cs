/*
 * Versioned item list; the list starts empty, so parsers can call Add right away.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ItemList {
	public int version;
	public List<IlsItem> items = new List<IlsItem>();
}

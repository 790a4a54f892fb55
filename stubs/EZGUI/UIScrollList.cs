// Stand-in for EZ GUI's UIScrollList: the rows in order (each placed under the list), with one selected row.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
	public GameObject[] sceneItems = new GameObject[0];
	[System.NonSerialized] List<GameObject> rows = new List<GameObject>();
	UIListItem selected;

	public IUIListObject SelectedItem
	{
		get { return selected; }
	}

	public void AddItem(GameObject go)
	{
		go.transform.parent = transform;
		UIListItem item = go.GetComponent<UIListItem>();
		if (item)
		{
			item.Index = rows.Count;
			item.list = this;
		}
		rows.Add(go);
	}

	public void ClearList(bool destroy)
	{
		foreach (GameObject go in rows)
			if (destroy && go)
				Destroy(go);
		rows.Clear();
		selected = null;
	}

	public void SetSelectedItem(int index)
	{
		if (index < 0 || index >= rows.Count)
			return;
		UIListItem item = rows[index].GetComponent<UIListItem>();
		if (item)
			Select(item);
	}

	public void Select(UIListItem item)
	{
		selected = item;
	}

	// Scene items are taken in once enabled; LateUpdate also catches items filled in after the list was enabled.
	void OnEnable()
	{
		AddSceneItems();
	}

	void LateUpdate()
	{
		AddSceneItems();
	}

	void AddSceneItems()
	{
		foreach (GameObject go in sceneItems)
			if (go && !rows.Contains(go))
				AddItem(go);
	}
}

/*
 * Keeps a fixed ring of pre-made prefab copies and hands them out in turn. The constructor
 * instantiates size copies at GameManager.Limbo, parents them when a parent is given, and hides
 * each one. Next advances the shared index cyclically and calls Reset on that item, so once every
 * item has been used, the oldest one is recycled.
 */
using UnityEngine;

public class Manager<T> where T : MonoBehaviour, IManaged {
  int size;
  int index;
  T[] items;

  /// <summary>
  /// Every copy uses the prefab's own rotation.
  /// </summary>
  public Manager(T prefab, int size, Transform parent) : this(prefab, size, parent, prefab.transform.rotation) {}

  public Manager(T prefab, int size, Transform parent, Quaternion rotation) {
    this.size = size;
    this.index = 0;
    items = new T[this.size];
    
    for (int k = 0; k < this.size; k++) {
      T item = Object.Instantiate(prefab, GameManager.Limbo, rotation) as T;

      if (parent != null) {
        item.transform.parent = parent;
      }

      item.Hide();
      items[k] = item;
    }
  }

  public T[] GetItems() {
    return items;
  }

  public int GetSize() {
    return size;
  }

  public T GetItem(int index) {
    return items[index];
  }

  public T Next(Vector3 position) {
    return Next(position, Vector3.zero);
  }

  public T Next(Vector3 position, Vector3 rotation) {
    // The index moves before it is read, so with size 3 successive calls return items 1, 2, 0, 1
    // and so on. A size of 0 makes the modulo throw DivideByZeroException.
    index += 1;
    index %= size;

    T item = items[index];
    item.Reset(position, Quaternion.Euler(rotation));
    return item;
  }
}

/*
 * Objects pooled by Manager, which hides them on creation and resets them on reuse.
 */
using UnityEngine;

public interface IManaged {
  void Hide();
  void Reset(Vector3 position, Quaternion rotation);
}

/*
 * Contract for a pool that hands out its next managed MonoBehaviour at a position.
 */
using UnityEngine;

public interface IManager<T> where T : MonoBehaviour, IManaged {
  T Next(Vector3 position);
  T Next(Vector3 position, Vector3 rotation);
}

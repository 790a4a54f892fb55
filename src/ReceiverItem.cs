/*
 * One signal target: SendWithDelay, run as a coroutine, waits delay seconds and then calls action
 * by name on receiver.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ReceiverItem {
  public GameObject receiver;
  public string action = "OnSignal";
  public float delay;

  public IEnumerator SendWithDelay(MonoBehaviour sender) {
    yield return new WaitForSeconds(delay);
    receiver.SendMessage(action);
  }
}

/*
 * Starts each receiver's delayed send as a coroutine on the given sender. With onlyOnce set, every
 * call after the first is ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class SignalSender {
  public bool onlyOnce = false;
  public ReceiverItem[] receivers;

  bool hasFired = false;

  public void SendSignals(MonoBehaviour sender) {
    if (hasFired && onlyOnce) { return; }
    for (int k = 0; k < receivers.Length; k++) {
      sender.StartCoroutine(receivers[k].SendWithDelay(sender));
    }
    hasFired = true;
  }
}

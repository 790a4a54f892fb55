/*
 * A serializable holder for a local position. The empty constructor leaves the position at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Spot {
    public Vector3 localPosition;
    public Spot(Vector3 localPosition) {
      this.localPosition = localPosition;
    }

    public Spot() {}
}

/*
 * A serializable min/max float pair. Nothing enforces min <= max.
 */
using System;

[Serializable]
public class Range {
    public float min;
    public float max;

    public Range() { }
    public Range(float min, float max) {
        this.min = min;
        this.max = max;
    }
}

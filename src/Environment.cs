/*
 * Base for level pieces whose begin and end points are offsets from the object's position. The
 * world variants add the position's x and y and set z to 0, and Width and Height are the spans
 * between the offsets.
 */
using UnityEngine;

public abstract class Environment : MonoBehaviour, IManaged
{
    public Vector3 begin;
    public Vector3 end;

    public Vector3 WorldEnd()
    {
        return new Vector3(transform.position.x + end.x, transform.position.y + end.y, 0);
    }

    public Vector3 WorldBegin()
    {
        return new Vector3(transform.position.x + begin.x, transform.position.y + begin.y, 0);
    }

    /// <summary>
    /// Returns where the object must sit so that its begin offset lands on the given point; e.g.
    /// offset (-2, 1) and point (10, 5, 3) give (12, 4, 3).
    /// </summary>
    public Vector3 Center(Vector3 begin)
    {
        return new Vector3(begin.x - this.begin.x, begin.y - this.begin.y, begin.z);
    }

    public float Height()
    {
        return end.y - begin.y;
    }

    public float Width()
    {
        return end.x - begin.x;
    }

    public abstract void Reset(Vector3 position, Quaternion rotation);

    public abstract void Hide();
}

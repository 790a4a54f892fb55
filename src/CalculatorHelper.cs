using UnityEngine;

/// <summary>
/// Mesh lookups for the platform and trunk calculators.
/// </summary>
public class CalculatorHelper
{
	public enum Axis { x, y, z };

	public static Vector3 NearestVertice (Mesh mesh, Vector3 point)
	{
		Vector3 nearest = Vector3.zero;
		float best = float.MaxValue;
		foreach (Vector3 vertice in mesh.vertices)
		{
			float distance = (vertice - point).sqrMagnitude;
			if (distance < best)
			{
				best = distance;
				nearest = vertice;
			}
		}
		return nearest;
	}

	/// <summary>
	/// The mesh vertex whose coordinate on the axis is closest to value; among equals the highest
	/// one (largest y, or largest x for the y axis), so the top of a surface is taken.
	/// </summary>
	public static Vector3 NearestVertice (Mesh mesh, float value, Axis axis)
	{
		Vector3 nearest = Vector3.zero;
		float best = float.MaxValue;
		foreach (Vector3 vertice in mesh.vertices)
		{
			float distance = Mathf.Abs(Coordinate(vertice, axis) - value);
			Axis tie = axis == Axis.y ? Axis.x : Axis.y;
			if (distance < best || (distance == best && Coordinate(vertice, tie) > Coordinate(nearest, tie)))
			{
				best = distance;
				nearest = vertice;
			}
		}
		return nearest;
	}

	private static float Coordinate (Vector3 vertice, Axis axis)
	{
		switch (axis)
		{
			case Axis.x: return vertice.x;
			case Axis.y: return vertice.y;
			default: return vertice.z;
		}
	}

	public static Vector3 LocalToWorldPosition (Transform transform, Vector3 point)
	{
		return transform.TransformPoint(point);
	}
}

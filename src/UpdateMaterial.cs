/*
 * Assigns the chosen material to this object's renderer at Start.
 */
using UnityEngine;

public class UpdateMaterial : MonoBehaviour {
	public Material material;
	void Start () {
		transform.renderer.material = material;
	}

	void Update () {
	}
}

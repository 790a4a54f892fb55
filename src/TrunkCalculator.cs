/*
 * At start, copies every trunk prefab from the trunk controller under a new parent. For each child
 * whose name contains no_trans, it records the trunk's world-space begin and end from the mesh
 * vertices with the lowest and highest y.
 */
using System.Collections;
using UnityEngine;

public class TrunkCalculator : MonoBehaviour {
    public TrunkController trunkController;
    ArrayList allTrunks;

    private void Start() {
        allTrunks = new ArrayList(trunkController.prefabs);

        Transform parent = new GameObject("Prefab Trunks").transform;

        foreach (Trunk trunk in allTrunks) {
            // Placed at the origin with no rotation under an origin parent, so the recorded points
            // come from the trunk's own layout.
            Trunk t = (Trunk)GameObject.Instantiate(trunk, Vector3.zero, Quaternion.identity);
            t.transform.parent = parent;

            foreach(Transform child in t.transform) {
                if(child.name.Contains("no_trans")) {
                    CalculateBounds(t, child);
                }
            }
        }
    }

    private void CalculateBounds(Trunk trunk, Transform child) {
        // The child needs a MeshFilter. Unlike the platform calculation, this reads the render
        // mesh rather than a collider's mesh.
        Mesh mesh = child.GetComponent<MeshFilter>().sharedMesh;

        Vector3 minNearest = CalculatorHelper.NearestVertice(mesh, mesh.bounds.min.y, CalculatorHelper.Axis.y);
        Vector3 maxNearest = CalculatorHelper.NearestVertice(mesh, mesh.bounds.max.y, CalculatorHelper.Axis.y);

        Matrix4x4 childMatrix = child.localToWorldMatrix;

        minNearest = childMatrix.MultiplyPoint3x4(minNearest);
        maxNearest = childMatrix.MultiplyPoint3x4(maxNearest);

        // Ordering by world y keeps begin as the lower point even when rotation or negative scale
        // flips the mesh.
        Vector3 realMinNearest = minNearest.y < maxNearest.y ? minNearest : maxNearest;
        Vector3 realMaxNearest = minNearest.y < maxNearest.y ? maxNearest : minNearest;

        trunk.begin = realMinNearest;
        trunk.end = realMaxNearest;
    }
}

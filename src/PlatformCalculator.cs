/*
 * At start, copies every platform prefab under a new parent and prepares each child whose name
 * contains platform_notrans. It gives the child a heavy, gravity-free, fully frozen rigidbody and
 * a mesh collider, and removes the child's visible mesh. It then records the platform's
 * world-space begin and end from the collider mesh's vertices at its smallest and largest x.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformCalculator : MonoBehaviour {
    public List<Platform> allPlatforms;
    public List<SpotLine> lines;

    /// <summary>
    /// Serializable so lines can be edited in the inspector. distance is the spacing between spots,
    /// height is the lift above the mesh top, and margin shifts the first spot.
    /// </summary>
    [System.Serializable]
    public class SpotLine {
       public float distance; 
       public float height;
       public float margin; 
    }

    private void Start() {
        Transform parent = new GameObject("Prefab Platforms").transform;

        foreach (Platform platform in allPlatforms) {
            // Begin and end are written to these instantiated copies. The prefabs in allPlatforms
            // are only read.
            Platform p = (Platform)Instantiate(platform, Vector3.zero, PlatformController.rotation);
            p.transform.parent = parent;

            Debug.Log(p.name);

            foreach(Transform child in p.transform) {
                if(!child.name.Contains("platform_notrans")) {
                    continue;
                }

                InitPlatform(p, child);
                InitBounds(p, child);
                InitSpots(p, child);
            }
        }
    }

    private void InitPlatform(Platform platform, Transform child) {
        Rigidbody childRb = child.GetComponent<Rigidbody>();
        
        if(childRb == null) {
            // The added component is not kept, so the rigidbody is fetched again below whether or
            // not it already existed.
            child.gameObject.AddComponent<Rigidbody>();
        }

        childRb = child.gameObject.GetComponent<Rigidbody>();
        childRb.useGravity = false;
        // With all constraints frozen and gravity off, the platform stays put under physics.
        childRb.constraints = RigidbodyConstraints.FreezeAll;
        childRb.mass = 1000;

        MeshCollider childCollider = child.GetComponent<MeshCollider>();
        if(childCollider == null) {
            child.gameObject.AddComponent<MeshCollider>();
        }

        MeshFilter meshFilter = child.gameObject.GetComponent<MeshFilter>();
        if(meshFilter != null) {
            // Removing the renderer and filter leaves a collision-only object.
            Destroy(child.gameObject.GetComponent<MeshRenderer>());
            Destroy(child.gameObject.GetComponent<MeshFilter>());
        }
    }

    private void InitSpots(Platform platform, Transform child) {
    }

    private void InitSpotsByLine(SpotLine line, Platform platform, Transform child) {
        MeshCollider meshCollider = child.GetComponent<MeshCollider>();
        Mesh sharedMesh = meshCollider.sharedMesh;

        // Width left over after whole spacings is split between both ends. Example: width 10 with
        // distance 3 gives mod 1, so spots start at min.x + 0.5 + margin and stop by max.x - 0.5.
        float mod = sharedMesh.bounds.size.x % line.distance;
        float begin = sharedMesh.bounds.min.x + mod / 2 + line.margin;
        float end = sharedMesh.bounds.max.x - mod / 2;

        for (float i = begin; i <= end; i += line.distance) {
            // Each spot snaps to the mesh vertex nearest a point on the mesh top at that x. It
            // then keeps its own x, rises by the line height, and is moved into world space with z
            // set to 0.
            Vector3 nearest = CalculatorHelper.NearestVertice(sharedMesh, new Vector3(i, sharedMesh.bounds.max.y, 0));
            nearest.x = i;
            nearest.y += line.height;

            nearest = CalculatorHelper.LocalToWorldPosition(child, nearest);
            nearest.z = 0;
        }
    }

    private void InitBounds(Platform platform, Transform child) {
        MeshCollider meshCollider = child.GetComponent<MeshCollider>();
        Mesh sharedMesh = meshCollider.sharedMesh;

        // The extreme-x vertices are found in mesh space and then transformed. The swap below is
        // needed because rotation or negative scale can reverse left and right in world space.
        Vector3 minNearest = CalculatorHelper.NearestVertice(sharedMesh, sharedMesh.bounds.min.x, CalculatorHelper.Axis.x);
        Vector3 maxNearest = CalculatorHelper.NearestVertice(sharedMesh, sharedMesh.bounds.max.x, CalculatorHelper.Axis.x);

        Matrix4x4 childMatrix = child.localToWorldMatrix;

        minNearest = childMatrix.MultiplyPoint3x4(minNearest);
        maxNearest = childMatrix.MultiplyPoint3x4(maxNearest);

        Vector3 realMinNearest = minNearest.x < maxNearest.x ? minNearest : maxNearest;
        Vector3 realMaxNearest = minNearest.x < maxNearest.x ? maxNearest : minNearest;

        platform.begin = realMinNearest;
        platform.end   = realMaxNearest;
    }
}

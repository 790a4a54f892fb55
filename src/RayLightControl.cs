/*
 * Every timeInstantiateRayLight seconds, rolls a chance and may spawn a ray light prefab 15 units
 * ahead of this object in x.
 */
using UnityEngine;

public class RayLightControl : MonoBehaviour {
    public GameObject prefRayLight;
    public int maxRayLight;
    public int chancesToView;
    public float timeInstantiateRayLight;

    float rayLightTimer;

	void Start () {
	
	}
	
	void Update () {
        ControlRayLight();
    }

    void ControlRayLight() {
        rayLightTimer += Time.deltaTime;

        if (rayLightTimer > timeInstantiateRayLight) {
            // The integer form excludes 99, so rnd runs from 0 to 98 and the chance is
            // (chancesToView + 1) in 99. A value of 0 still spawns about 1% of the time.
            int rnd = Random.Range(0, 99);

            if (rnd <= chancesToView) {
                Vector3 pos = transform.position;
                pos.x += 15.0f;
                Instantiate(prefRayLight, pos, Quaternion.identity);
            }
            rayLightTimer = 0.0f;
        }
    }

}

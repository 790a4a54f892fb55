/*
 * Scrolls this object's texture sideways by how far the character has moved since Start. The
 * offset is scaled by a speed that CameraFlying keeps raising.
 */
using UnityEngine;

public class Background : MonoBehaviour {
    public float firstPlaneMovementSpeed;

    Vector2 initPosition;

	// Use this for initialization
	void Start () {
        initPosition = new Vector2(Character.Instance.transform.position.x, Character.Instance.transform.position.y);
	}
	
	// Update is called once per frame
	void Update () {
        float x = initPosition.x - Character.Instance.transform.position.x;
        float y = initPosition.y - Character.Instance.transform.position.y;

        Vector2 pos = new Vector2(x * firstPlaneMovementSpeed, y * -firstPlaneMovementSpeed);

        // Only the x offset is applied. Example: a character 10 units right of its start with
        // speed 0.01 gives x = -10 and an offset of -0.1.
        renderer.material.SetTextureOffset("_MainTex", new Vector2(pos.x, 0));
	}
}

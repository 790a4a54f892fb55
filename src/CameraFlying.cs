/*
 * Drives the camera while the character flies. Each frame, if the character's mode matches this
 * camera's mode, it sets a fixed rotation and eases x toward the character plus an offset. It also
 * pins height and depth, and speeds up both background layers.
 */
using UnityEngine;

public class CameraFlying : MonoBehaviour {
    public Character.Mode mode { get; set; }
    public float distance;
    public float backgroundAcceleration;
    public Background frontBackground;
    public Background backBackground;
    public Vector3 cameraRotation;
    public float cameraHeight { get; set; }
    public Transform myTransform { get; set; }
    public float horizontalOffset = 5f;
    float lerpSpeed = 10f;

    public static CameraFlying Instance { get; set; }

	// Use this for initialization
	void Start () {
        Instance = this;
        myTransform = transform;
        mode = Character.Mode.Flying;
	}
	// Update is called once per frame
	void Update () {
        // In any other mode the camera stays put and the background speed stops growing.
        if(Character.Instance.mode != mode) { return; }

        myTransform.rotation = Quaternion.Euler(cameraRotation);

        UpdatePosition();
        UpdateBackgroundSpeed();
	}
    
    void UpdateBackgroundSpeed() {
        // Both layers speed up by the same amount each second, so the speed grows for as long as
        // flying lasts.
        frontBackground.firstPlaneMovementSpeed += Time.deltaTime * backgroundAcceleration;
        backBackground.firstPlaneMovementSpeed += Time.deltaTime * backgroundAcceleration;
    }

    void UpdatePosition() {
        Vector3 position = myTransform.position;
        // The lerp factor is deltaTime times 10. At 60 fps the camera closes about a sixth of the
        // gap each frame.
        position.x = Mathf.Lerp(position.x, Character.Instance.myTransform.position.x + horizontalOffset, Time.deltaTime * lerpSpeed);
        position.y = cameraHeight;
        position.z = -distance;

        myTransform.position = position;
    }
}

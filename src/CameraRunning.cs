/*
 * Follows the character while running or during the starting boost. It keeps the camera a set
 * distance ahead in x, and picks a height from the current and next platforms. Instance falls back
 * to a scene search if Awake has not set it yet. Start snaps the camera to the character once,
 * LateUpdate eases it each frame unless the game is paused, and Reset snaps it straight to the
 * target.
 */
using UnityEngine;

public class CameraRunning : MonoBehaviour {
    static CameraRunning _instance;
    
    Character character;
    public float horizontalOffset = 8.0f;
    public float verticalOffset = 5.0f;
    public float distance = 20.0f;
    public float lerpSpeed = 5.0f;

    public static CameraRunning Instance {
        get {
            if (_instance == null) {
                _instance = (CameraRunning)FindObjectOfType(typeof(CameraRunning));
            }
            return _instance;
        }
    }

    public Character.Mode mode { get; set; }
    public Transform myTransform { get; set; }

    void Awake() {
        _instance = this;
    }

    void Start() {
        mode = Character.Mode.Running;
        character = Character.Instance;
        myTransform = transform;

        FixCamera();
    }

    void LateUpdate() {
        // Runs in LateUpdate so it reads the character's position after this frame's Update calls
        // have moved it.
        if ((Character.Instance.mode != mode && Character.Instance.mode != Character.Mode.StartingBoost) || GameManager.isPaused()) { return; }

        UpdatePosition();
    }

    public void Reset() {
        myTransform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
        UpdatePosition(true);
    }

    void UpdatePosition() {
        UpdatePosition(false);
    }

    void UpdatePosition(bool forceUpdate) {
        Platform currentPlatform = PlatformController.Instance.currentPlatform;
        Platform nextPlatform    = PlatformController.Instance.nextPlatform;
                
        float x = character.myTransform.position.x + horizontalOffset;

        // The thresholds add half of begin.x and a quarter of end.x to the platform origin.
        // Example: origin 100, begin.x -20 and end.x 40 give a middle of 90 and an end of 110.
        float usingPlatformMiddle = currentPlatform.transform.position.x + currentPlatform.begin.x / 2;
        float usingPlatformEnd = currentPlatform.transform.position.x + currentPlatform.end.x / 4;

        float currentHeight;

        // Past the end threshold the camera aims for the next platform's start height. Past the
        // middle of a platform whose end is above its origin, it aims for that end height.
        // Otherwise it takes the lower of the two ends.
        if(character.myTransform.position.x > usingPlatformEnd) {
            currentHeight = nextPlatform.WorldBegin().y;
        } else if(character.myTransform.position.x > usingPlatformMiddle && currentPlatform.WorldEnd().y > currentPlatform.transform.position.y) {
            currentHeight = currentPlatform.WorldEnd().y;
        } else {
            currentHeight = Mathf.Min(currentPlatform.WorldEnd().y, currentPlatform.WorldBegin().y);
        }

        currentHeight += verticalOffset;

        Vector3 position = myTransform.position;

        if (forceUpdate) {
            position.x = x;
            position.y = currentHeight;
        } else {
            // Height eases slowly with a factor of deltaTime times 0.5. During the starting boost
            // x jumps straight to the target instead of easing.
            position.y = Mathf.Lerp(position.y, currentHeight, Time.deltaTime * 0.5f);
            position.x = Character.Instance.mode == Character.Mode.StartingBoost ? x : Mathf.Lerp(position.x, x, Time.deltaTime * lerpSpeed);
        }

        myTransform.position = position;
    }

    /// <summary>
    /// Snaps to the character's own height rather than a platform height. This is the only place z
    /// is set, since UpdatePosition keeps the existing z.
    /// </summary>
    public void FixCamera() {
        float x = character.myTransform.position.x + horizontalOffset;
        float y = character.myTransform.position.y + verticalOffset;
        float z = character.myTransform.position.z - distance;

        myTransform.position = new Vector3(x, y, z);
    }
}

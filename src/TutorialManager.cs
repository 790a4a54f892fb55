/*
 * Sets up and tears down the tutorial run. Run enables the pre-platform, hides the random-equip
 * objects, and turns on the tutorial objects and TutorialInfo. It then places the character, fixes
 * the camera, resets the distance origin and blocks HUD events. Start sets the toggle button from
 * Profile.RunTutorial.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {
    private static TutorialManager instance;
    public Transform objectsParent;
    public Transform initTutorialPosition;
    public UIStateToggleBtn button;

    private bool running = false;

    public static TutorialManager Instance {
        get {
            if (!instance) {
                instance = (TutorialManager) FindObjectOfType(typeof (TutorialManager));
            }
            return instance;
        }
    }

    void Awake() {
        instance = this;
    }

    void Start(){
        string state = Profile.RunTutorial ? "On" : "Off";
        button.SetToggleState(state);
    }

    public void Run() {
        PlatformController.Instance.ChangeStatePrePlatform(true);
        // Passing false, false hides the random-equip objects while keeping the pre-platform just
        // enabled above.
        RandomEquipInit.Instance.ChangeState(false, false);
        ChangeObjectsState(true);
        Character.Instance.gameObject.transform.position = initTutorialPosition.position;
        CameraRunning.Instance.FixCamera();
        DistanceManager.Instance.NewInitPosition();
        HUD.Instance.BlockEvents();
        running = true;
    }

    public void DisableAll() {
        ChangeObjectsState(false);
        // Deactivates this manager's own GameObject as well, so it stops receiving updates until
        // something else re-enables it.
        gameObject.SetActiveRecursively(false);
        running = false;
    }

    public bool isRunning() {
        return running;
    }


    protected void ChangeObjectsState(bool newState) {
        for (int i = 0; i < objectsParent.childCount; i++) {
            objectsParent.GetChild(i).gameObject.SetActiveRecursively(newState);
        }
        TutorialInfo.Instance.gameObject.SetActiveRecursively(newState);
    }

    protected void ChangeButtonState(){
        // Only the profile flag flips; the toggle button is not updated here.
        Profile.RunTutorial = !Profile.RunTutorial;
    }
}

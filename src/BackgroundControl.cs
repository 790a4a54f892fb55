/*
 * Shows either the running or the flying background group to match the character's mode, and hides
 * the other.
 */
using UnityEngine;

public class BackgroundControl : MonoBehaviour {
    public static BackgroundControl Instance;

    public GameObject runningBackgrounds;
    public GameObject flyingBackgrounds;

	void Start () {
        Instance = this;
        UpdateMode();
	}

    /// <summary>
    /// Call this again whenever the character's mode changes. Any mode other than Running or Flying
    /// hides both groups.
    /// </summary>
    public void UpdateMode() {
        runningBackgrounds.SetActiveRecursively(Character.Instance.mode == Character.Mode.Running);
        flyingBackgrounds.SetActiveRecursively(Character.Instance.mode == Character.Mode.Flying);
    }
}

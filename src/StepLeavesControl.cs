/*
 * Lets the step-leaf particles emit only while the character controller on this object's parent
 * reports being grounded. The check runs every frame.
 */
using UnityEngine;

public class StepLeavesControl : MonoBehaviour {
    CharacterController controller;
    
    public GameObject stepLeaves;
    ForestParticles particles;

	void Start () {
        controller = transform.parent.GetComponent<CharacterController>();
        particles = stepLeaves.GetComponent<ForestParticles>();
	}
	
	void Update () {
        ControlStepLeavesEmit();
	}

    void ControlStepLeavesEmit() {
        if (controller.isGrounded) {
            particles.SetEmit(true);
        } else {
            // Turning emission off primes the emitter, so leaves burst at once on landing.
            particles.SetEmit(false);
        }
    }
}

/*
 * Destroys itself when touched by an object tagged Player, and adds one to a static counter shared
 * by all instances.
 */
using UnityEngine;

public class SpecialEnergy : MonoBehaviour {
    public static int specialCounter = 0;
	
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            Destroy(gameObject);
            specialCounter++;
        }
    }
}

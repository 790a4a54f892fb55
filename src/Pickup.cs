/*
 * Base for pooled collectibles. A trigger from an object tagged Player hides the item in limbo and
 * then runs the subclass's PickupEffect. Reset reactivates the item at a new position.
 */
using UnityEngine;

public class Pickup : MonoBehaviour, IManaged {
    public Transform    myTransform { get; set; }
    public GameObject   myGameObject { get; set; }

    /// <summary>
    /// Caches the transform and game object that Hide and Reset use.
    /// </summary>
    protected void Awake() {
        myTransform     = transform;
        myGameObject    = myTransform.gameObject;
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            // The item is hidden before the effect runs, so it is already inactive while the
            // effect executes.
            Hide();
            PickupEffect();
        }
    }

    protected virtual void PickupEffect() { }

    public virtual void Hide() {
        myGameObject.SetActiveRecursively(false);
        myTransform.position = GameManager.Limbo;
    }

    public virtual void Reset(Vector3 position, Quaternion rotation) {
        myGameObject.SetActiveRecursively(true);
        myTransform.position = position;
    }
}

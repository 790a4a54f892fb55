/*
 * Base class for a HUD button that represents a consumable item. Each unpaused frame it eases
 * toward a target position built from Alignment (x), Visible (y) and a fixed z. Its count lives in
 * itemData and the label text, and is saved on every change; at zero the button is disabled.
 * Subclasses supply ItemEffect, which ConsumeItem runs after spending one unit.
 */
using UnityEngine;

public abstract class HUDConsumableItem : MonoBehaviour
{
    [HideInInspector]
    public ConsumableItemData itemData;
    protected UIStateToggleBtn button;
    protected SpriteText text;
    protected Transform myTransform;
    protected BoxCollider boxCollider;
    protected Vector3 toPosition;

    public abstract void ItemEffect();

    void Awake()
    {
        button = GetComponentInChildren<UIStateToggleBtn>();
        text = GetComponentInChildren<SpriteText>();
        myTransform = transform;
        Visible = false;
        // The target z is fixed at 10, while x and y come from Alignment and Visible.
        toPosition.z = 10f;
    }

    protected bool playable = true;

    public bool Playable
    {
        get
        {
            return playable;
        }
        set
        {
            // The button's collider is looked up on the first set and cached after that.
            if (!boxCollider)
            {
                boxCollider = button.GetComponent<BoxCollider>();
            }
            if (boxCollider)
            {
                boxCollider.enabled = value;
            }
            // Turning play off also calls DisableMe on the button; turning it on only re-enables
            // the collider.
            if (!value)
            {
                button.DisableMe();
            }
            playable = value;
        }
    }

    public bool Visible
    {
        get
        {
            // Reports arrival within 0.5 units of the target, not the last value assigned, so
            // setting true reads false until the move completes.
            return Vector3.Distance(myTransform.position, toPosition) < 0.5f;
        }
        set
        {
            toPosition.y = value ? HUDConsumableItensControl.Instance.showPosition : HUDConsumableItensControl.Instance.hidePosition;
        }
    }

    public float Alignment
    {
        set
        {
            toPosition.x = value;
        }
    }

    public int Amount
    {
        get
        {
            // Parsed back from the label text; Convert.ToInt32 throws on text that is not a
            // number.
            return System.Convert.ToInt32(text.Text);
        }
        set
        {
            itemData.count = value;
            Profile.Save();
            text.Text = value.ToString();
            if (value <= 0)
            {
                Playable = false;
            }
        }
    }

    protected virtual void Update()
    {
        if (GameManager.isPaused())
        {
            return;
        }
        Move();
    }

    protected void Move()
    {
        // Each frame covers a fraction moveSpeed * deltaTime of the remaining distance; for
        // example, a speed of 5 at 0.02 s per frame covers 10% of the gap.
        myTransform.position = Vector3.Lerp(myTransform.position,
            toPosition, HUDConsumableItensControl.Instance.moveSpeed * Time.deltaTime);
    }

    public void BoughtItem(int amount)
    {
        if (amount <= 0)
        {
            return;
        }
        // Replaces the count rather than adding to it.
        Amount = amount;
        Visible = true;

        if (!Playable)
        {
            Playable = true;
        }
    }

    public void ConsumeItem()
    {
        if (!playable)
        {
            return;
        }

        if (!AllowToUse())
        {
            return;
        }
        // The decrement parses the label, then the setter saves and disables at zero, all before
        // the effect runs.
        Amount--;
        ItemEffect();
    }

    public virtual bool AllowToUse()
    {
        if (Character.Instance.mode != Character.Mode.Running
            || RandomEquipInfo.Instance.showing)
        {
            return false;
        }
        return true;
    }
}

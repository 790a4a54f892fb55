/*
 * Shows a popup for a newly obtained item group. Show pauses the game, blocks the HUD, turns on
 * the background, texts and matching icon, and sets localized text keys. It then schedules an
 * automatic Hide after timeShowing and allows tap dismissal after timeToAllowDisabled. While it is
 * up, showing is true, and HUDConsumableItem.AllowToUse then refuses consumables.
 */
using UnityEngine;

public class RandomEquipInfo : MonoBehaviour
{

    private static RandomEquipInfo instance;
    public GameObject background;
    public GameObject amulet;
    public GameObject glove;
    public GameObject mask;
    public GameObject texts;
    public LanguageText titleText;
    public LanguageText descriptionText;
    public bool showing = false;
    private bool allowedToDisable = false;
    public float timeShowing = 3;
    public float timeToAllowDisabled = 3;

    public static RandomEquipInfo Instance
    {
        get
        {
            if (!instance)
            {
                instance = (RandomEquipInfo)FindObjectOfType(typeof(RandomEquipInfo));
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (showing && allowedToDisable)
        {
            // Only the first touch's Began phase dismisses, and only once AllowDisable has run.
            if (Input.touches.Length > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Hide();
            }
        }
    }

    public void Show(ItemData.ItemGroup item)
    {
        // Pausing always succeeds, but the Pause(false) in Hide is refused while the tutorial
        // holds a pause.
        GameManager.Pause(true);
        HUD.Instance.Block();
        background.SetActiveRecursively(true);
        texts.SetActiveRecursively(true);
        
        // A group not listed shows no icon and leaves the previous text keys.
        switch (item)
        {
            case ItemData.ItemGroup.Amulet:
                amulet.active = true;
                titleText.UpdateTextKey("Got Item0");
                descriptionText.UpdateTextKey("Got Item1");
                break;
            case ItemData.ItemGroup.Glove:
                glove.active = true;
                titleText.UpdateTextKey("Got Item4");
                descriptionText.UpdateTextKey("Got Item5");
                break;
            case ItemData.ItemGroup.Mask:
                mask.active = true;
                titleText.UpdateTextKey("Got Item2");
                descriptionText.UpdateTextKey("Got Item3");
                break;
        }
        
        showing = true;
        allowedToDisable = false;
        // Both callbacks are named by string, so renaming Hide or AllowDisable breaks them. With
        // both delays at the default 3, tapping becomes possible only as the automatic hide is
        // due.
        FakeDeltaTime.Invoke(this, "Hide", timeShowing);
        FakeDeltaTime.Invoke(this, "AllowDisable", timeToAllowDisabled);
    }

    private void Hide()
    {
        GameManager.Pause(false);
        HUD.Instance.Unblock();
        background.SetActiveRecursively(false);
        texts.SetActiveRecursively(false);
        // All three icons are cleared, whichever one was shown.
        amulet.active = false;
        glove.active = false;
        mask.active = false;
        showing = false;
    }

    private void AllowDisable()
    {
        allowedToDisable = true;
    }
}

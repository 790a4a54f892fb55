using UnityEngine;

/// <summary>
/// Extra-life button; the F1 key triggers it for desktop testing.
/// </summary>
public class HUDExtraLifeItem : HUDConsumableItem
{
	public int newLife;

	protected override void Update ()
	{
		if(GameManager.isPaused())
			return;

		Move();
		
		// No item data (none held at the start) or a count of zero blocks the key.
		if(itemData == null || itemData.count == 0)
			return;

		if(Input.GetKeyDown(KeyCode.F1))
			ConsumeItem();
	}

	override public void ItemEffect()
	{
		object[] parameters = new object[]{newLife};
		HUDConsumableItensControl.Instance.UseItem(this, parameters);
	}

	//Extended
	override public bool AllowToUse()
	{
		// Only usable while running or during a starting boost.
		if(Character.Instance.mode != Character.Mode.Running && Character.Instance.mode != Character.Mode.StartingBoost)
			return false;
		
		return true;
	}
}

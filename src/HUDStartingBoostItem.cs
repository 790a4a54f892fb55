/*
 * Starting boost button for levels 1 to 3. While the game is not paused it moves, and F2, F3 or
 * F4, matching its level, consumes it unless it has no item data or a count of zero; its effect
 * passes the level to UseItem.
 */
using UnityEngine;

public class HUDStartingBoostItem : HUDConsumableItem
{
	public int startingBoostLevel;
	
	protected override void Update ()
	{
		if(GameManager.isPaused())
			return;

		Move();

		if(itemData == null || itemData.count == 0)
			return;


		if(startingBoostLevel == 1 && Input.GetKeyDown(KeyCode.F2))
		{
			ConsumeItem();
		}
		else if(startingBoostLevel == 2 && Input.GetKeyDown(KeyCode.F3))
		{
			ConsumeItem();
		}
		else if(startingBoostLevel == 3 && Input.GetKeyDown(KeyCode.F4))
		{
			ConsumeItem();
		}
	}

	override public void ItemEffect()
	{
		object[] parameters = new object[]{startingBoostLevel};
		HUDConsumableItensControl.Instance.UseItem(this, parameters);
	}
}

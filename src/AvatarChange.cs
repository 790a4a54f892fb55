/*
 * Base for switchable avatar effects: Enable runs the subclass Reset before activating, Disable
 * only deactivates.
 */
using UnityEngine;

public abstract class AvatarChange : MonoBehaviour
{
	public abstract void Reset();

	public void Enable ()
	{
		Reset();
		active = true;
	}

	public void Disable ()
	{
		active = false;
	}
}

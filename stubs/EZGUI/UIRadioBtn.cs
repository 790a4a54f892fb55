// Stand-in for EZ GUI's UIRadioBtn: a tap sets it and clears the radio buttons beside it.
using UnityEngine;

public class UIRadioBtn : AutoSpriteControlBase
{
	public bool Value;

	public override void OnInput(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO.INPUT_EVENT result = RunDelegates(evt);
		if (!controlIsEnabled)
			return;
		if (result == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (transform.parent)
				foreach (Transform t in transform.parent)
				{
					UIRadioBtn other = t.GetComponent<UIRadioBtn>();
					if (other)
						other.Value = false;
				}
			Value = true;
		}
		InvokeOn(result);
	}
}

// Stand-in for EZ GUI's UIButton: a push button with a shown control state.
public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, ACTIVE, DISABLED }

	public CONTROL_STATE controlState;

	public override bool controlIsEnabled
	{
		get { return base.controlIsEnabled; }
		set
		{
			base.controlIsEnabled = value;
			controlState = value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED;
		}
	}

	public void SetControlState(CONTROL_STATE s)
	{
		controlState = s;
	}
}

// Stand-in for EZ GUI's UIStateToggleBtn: a button cycling through named states (each with an optional label) on each tap.
public class UIStateToggleBtn : AutoSpriteControlBase
{
	public string[] states = { "On", "Off" };
	public string[] stateLabels = new string[0];
	public string text = "";
	int state;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public int StateNum
	{
		get { return state; }
	}

	// -1 is the disabled look DisableMe sets.
	public string StateName
	{
		get { return state < 0 ? "Disabled" : states[state]; }
	}

	public void SetState(int s)
	{
		state = s;
		if (s >= 0 && s < stateLabels.Length && stateLabels[s] != null)
			Text = stateLabels[s];
	}

	public void SetToggleState(string stateName)
	{
		int i = System.Array.FindIndex(states, n => string.Equals(n, stateName, System.StringComparison.OrdinalIgnoreCase));
		if (i >= 0)
			SetState(i);
	}

	public void DisableMe()
	{
		state = -1;
	}

	public override void OnInput(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO.INPUT_EVENT result = RunDelegates(evt);
		if (!controlIsEnabled)
			return;
		if (result == POINTER_INFO.INPUT_EVENT.TAP)
			SetState((state + 1) % states.Length);
		InvokeOn(result);
	}
}

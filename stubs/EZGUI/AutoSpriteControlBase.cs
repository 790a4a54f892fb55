// Stand-in for EZ GUI's AutoSpriteControlBase: the editor-set method to invoke, the enabled flag and the input delegates.
using UnityEngine;

public abstract class AutoSpriteControlBase : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	[SerializeField] bool m_controlIsEnabled = true;
	[System.NonSerialized] EZInputDelegate inputDelegate;

	public virtual bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}

	public void RemoveInputDelegate(EZInputDelegate del)
	{
		inputDelegate -= del;
	}

	// The host's pointer input: the delegates may rewrite the event, then the control acts on the result.
	public virtual void OnInput(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO.INPUT_EVENT result = RunDelegates(evt);
		if (controlIsEnabled)
			InvokeOn(result);
	}

	protected POINTER_INFO.INPUT_EVENT RunDelegates(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = evt;
		if (inputDelegate != null)
			inputDelegate(ref ptr);
		return ptr.evt;
	}

	protected void InvokeOn(POINTER_INFO.INPUT_EVENT evt)
	{
		if (evt == POINTER_INFO.INPUT_EVENT.TAP && scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}
}

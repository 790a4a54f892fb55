// Stand-in for EZ GUI's POINTER_INFO and EZInputDelegate: the pointer event handed by ref to a control's input delegates.
public struct POINTER_INFO
{
	public enum INPUT_EVENT { PRESS, RELEASE, TAP, MOVE_OFF, RELEASE_OFF }

	public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

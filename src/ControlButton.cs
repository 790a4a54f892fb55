/*
 * Turns the UIButton's pointer input into two events: OnPress when a press begins, OnRelease(true)
 * for a release or tap, and OnRelease(false) when the pointer moves or is released off the button.
 * The input delegate is attached in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class ControlButton : MonoBehaviour
{
    public delegate void OnPressHandler();
    public delegate void OnReleaseHandler(bool on);
    
    public event OnPressHandler OnPress;
    public event OnReleaseHandler OnRelease;

    UIButton button;

    void Awake()
    {
        button = transform.GetComponent<UIButton>();	
				button.AddInputDelegate(OnClick);	
    }

    void OnDestroy()
    {
        button.RemoveInputDelegate(OnClick);
    }

    void OnClick( ref POINTER_INFO ptr )                               
    {
        switch (ptr.evt)
        {
            case POINTER_INFO.INPUT_EVENT.PRESS:
                if (OnPress != null)
                    OnPress();
                break;

            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.TAP:
                // ptr is passed by ref, so this rewrite makes a plain release look like a tap to
                // the caller after this delegate returns.
                ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
                if (OnRelease != null)
                    OnRelease(true);
                break;
            case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                if (OnRelease != null)
                    OnRelease(false);
                break;
        }
    }
}

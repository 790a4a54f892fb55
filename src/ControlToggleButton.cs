/*
 * Wraps the UIStateToggleBtn on the same object. It raises OnPress when the button is pressed,
 * OnRelease(true) on release or tap, and OnRelease(false) when the pointer moves or is released
 * off the button. The input delegate is registered in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class ControlToggleButton : MonoBehaviour {
    public delegate void OnPressHandler ();
    public event OnPressHandler OnPress;

    public delegate void OnReleaseHandler ( bool on );
    public event OnReleaseHandler OnRelease;

    private UIStateToggleBtn button;
    private bool pressed;

    private void Awake ()
    {
        pressed = false;
        button = transform.GetComponent<UIStateToggleBtn>();
        button.AddInputDelegate( OnClick );
    }

    private void OnDestroy ()
    {
        button.RemoveInputDelegate( OnClick );
    }

    private void OnClick ( ref POINTER_INFO ptr )
    {
        switch ( ptr.evt )
        {
        case POINTER_INFO.INPUT_EVENT.PRESS:
            pressed = true;
            if ( OnPress != null )
                OnPress();
            break;

        case POINTER_INFO.INPUT_EVENT.RELEASE:
        case POINTER_INFO.INPUT_EVENT.TAP:
            // Because ptr is a ref parameter, a release after a press tracked by this component
            // becomes a TAP for the caller.
            if ( pressed )
                ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
            pressed = false;
            if ( OnRelease != null )
                OnRelease( true );
            break;

        case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
        case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
            pressed = false;
            if ( OnRelease != null )
                OnRelease( false );
            break;
        }
    }
}

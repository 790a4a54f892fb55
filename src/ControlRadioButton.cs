/*
 * Wraps the UIRadioBtn on the same object and turns its pointer input into two events. OnPress
 * fires on press. OnRelease(true) fires on release or tap, and OnRelease(false) fires when the
 * pointer moves off or is released off the button. The input delegate is added in Awake and
 * removed in OnDestroy.
 */
using UnityEngine;

public class ControlRadioButton : MonoBehaviour {
    public delegate void OnPressHandler ();
    public event OnPressHandler OnPress;

    public delegate void OnReleaseHandler ( bool on );
    public event OnReleaseHandler OnRelease;

    private UIRadioBtn button;
    private bool pressed;

    private void Awake ()
    {
        pressed = false;
        button = transform.GetComponent<UIRadioBtn>();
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
            // ptr is passed by ref, so a release that follows a press seen here is rewritten to
            // TAP in the caller's pointer info.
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

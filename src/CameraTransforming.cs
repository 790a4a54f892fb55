/*
 * Drives the camera sequence shown while the character changes mode. Begin resets the timers, sets
 * fog and activates the transition camera and background. Update then runs a four-step state
 * machine only while Character.Instance.mode matches this component's mode. Each frame it scrolls
 * the background texture and moves the camera, then waits timeToFixOnScreen seconds, fades a mask
 * in until the mesh swap, fades it out, waits finalTime seconds and calls End. End hides the
 * transition objects, hands control back to Transforming and, for a switch to Running, to
 * CameraRunning, then refreshes the background mode.
 */
using UnityEngine;

public class CameraTransforming : MonoBehaviour
{
    /*** Array ***/

    enum TransformState
    {
        Starting,
        MaskFadeIn,
        MaskFadeOut,
        Ending
    };

	/*** Variableis ***/

	//Public

    public GameObject backTransforming;
    public GameObject maskTransforming;
    public Camera     cameraTransforming;
    public Vector2    backTextOffset;
    /// <summary>
    /// Local-space direction the camera travels when the target mode is Flying; toRunningDirection
    /// is used for every other target, and both are scaled by cameraSpeed per second.
    /// </summary>
    public Vector3    toFlyingDirection;
    public Vector3    toRunningDirection;
    public float      cameraSpeed;
    /// <summary>
    /// Seconds of lifeTime spent in Starting before the mask phase begins.
    /// </summary>
    public float      timeToFixOnScreen;
    /// <summary>
    /// Rate fed into the Lerp factor of both mask fades; the factor is Time.deltaTime times this
    /// value.
    /// </summary>
    public float      maskAlphaSpeed;
    /// <summary>
    /// Seconds to stay in Ending, counted from the moment the mask fade-out finished, before End is
    /// called.
    /// </summary>
    public float      finalTime;

    //Private

    float initTime;
    float initFinalTime;
    /// <summary>
    /// Sum of deltaTime since Begin, counted only on frames where the mode check in Update passes.
    /// </summary>
    float lifeTime;
    TransformState currentState;

    //Public ( Script )

    public ForestParticles particles;

    /*** Functions ***/

    //Property

    public static CameraTransforming Instance {
        get;
        set;
    }

    public Character.Mode mode {
        get;
        set;
    }

    public Transform myTransform {
        get;
        set;
    }

    //MonoBehaviour

    void Start() {
        Instance = this;
        myTransform = transform;
        mode        = Character.Mode.Transforming;
    }

    void Update()
    {
        // Nothing advances, timers included, unless the character is in the same mode this
        // component set in Start.
        if(Character.Instance.mode != mode) return;

        lifeTime += Time.deltaTime;

        BackTextOffset();
        Translate();

        switch (currentState)
        {
            case TransformState.Starting:
                // Once timeToFixOnScreen seconds have passed, the background is updated, the
                // transition camera object is hidden and the mask is shown for the fade-in.
                if (lifeTime > timeToFixOnScreen)
                {
                    BackgroundControl.Instance.UpdateMode();

                    cameraTransforming.gameObject.active = false;
                    maskTransforming.gameObject.active = true;
                    currentState = TransformState.MaskFadeIn;
                }
                break;
            case TransformState.MaskFadeIn:
                MaskFadeIn();
                // Lerp only approaches 0.5 asymptotically, so 0.45 ends the phase; the mesh change
                // happens while the mask is near its most opaque.
                if (maskTransforming.renderer.material.GetColor("_TintColor").a >= 0.45f)
                {
                    Transforming.Instance.ChangeMesh();
                    currentState = TransformState.MaskFadeOut;
                }
                break;
            case TransformState.MaskFadeOut:
                MaskFadeOut();
                // Alpha never reaches exactly 0, so 0.1 ends the fade-out; then the Ending timer
                // starts and the camera is reactivated.
                if (maskTransforming.renderer.material.GetColor("_TintColor").a <= 0.1f)
                {
                    Transforming.Instance.fixOnScreen = false;
                    initFinalTime                     = Time.time;
                    cameraTransforming.active         = true;
                    currentState                      = TransformState.Ending;
                }
                break;
            case TransformState.Ending:
                // Example: finalTime 1.5 and a fade-out that ended at Time.time 10.0, so End runs
                // on the first frame at or after 11.5.
                if ((finalTime <= Time.time - initFinalTime)) End();
                break;
        }
    }

    //Functions

    void Translate()
    {
        // Transform.Translate defaults to local space, so the direction is relative to the
        // camera's rotation; e.g. direction (0, 1, 0), cameraSpeed 4 and a 0.02 s frame move it
        // 0.08 units.
        if (Transforming.Instance.transformToMode == Character.Mode.Flying)
            myTransform.Translate(toFlyingDirection * Time.deltaTime * cameraSpeed);
        else myTransform.Translate(toRunningDirection * Time.deltaTime * cameraSpeed);
    }

    void MaskFadeIn()
    {
        Color color = maskTransforming.renderer.material.GetColor("_TintColor");
        // Mathf.Lerp clamps its factor to 0..1, so each frame closes a fraction of the gap to 0.5:
        // from alpha 0 with deltaTime 0.02 and maskAlphaSpeed 5 the factor is 0.1 and alpha
        // becomes 0.05. A factor of 1 or more jumps straight to 0.5.
        color.a = Mathf.Lerp(color.a, 0.5f, Time.deltaTime * maskAlphaSpeed);
        maskTransforming.renderer.material.SetColor("_TintColor", color);
    }

    void MaskFadeOut()
    {
        Color color = maskTransforming.renderer.material.GetColor("_TintColor");
        // Mirrors MaskFadeIn with target 0, so alpha drops by the same fraction of its current
        // value each frame.
        color.a = Mathf.Lerp(color.a, 0.0f, Time.deltaTime * maskAlphaSpeed);
        maskTransforming.renderer.material.SetColor("_TintColor", color);
    }

    void BackTextOffset()
    {
        // The offset grows linearly with time since Begin, scrolling the background; e.g.
        // backTextOffset (0.2, 0) after 3 seconds gives (0.6, 0).
        Vector2 offset = backTextOffset * ( Time.time - initTime );
        backTransforming.renderer.material.SetTextureOffset ("_MainTex" , offset );
    }

    public void Begin()
    {
        // Begin has to run before each transition because it restarts both clocks and the state;
        // otherwise Update would resume from the previous run's Ending state.
        initTime          = Time.time;
        lifeTime          = 0;

        // Fog is disabled when the target is Running and enabled for any other target.
        if (Transforming.Instance.transformToMode == Character.Mode.Running) RenderSettings.fog = false;
        else                                                                 RenderSettings.fog = true;

        cameraTransforming.gameObject.active = true;
        backTransforming.active              = true;

        currentState      = TransformState.Starting;
        UpdateBackgroundAngle();
    }

    public void End()
    {
        // Deactivates the transition objects before handing back to Transforming and refreshing
        // the background.
        DesactiveObjects();
        Transforming.Instance.End();
        if ( Transforming.Instance.transformToMode == Character.Mode.Running ) CameraRunning.Instance.FixCamera();

        BackgroundControl.Instance.UpdateMode();
    }

    void DesactiveObjects()
    {
        backTransforming.active          = false;
        maskTransforming.active          = false;
        cameraTransforming.active        = false;
    }

    void UpdateBackgroundAngle()
    {
        Vector3 angle = Vector3.zero;

        // The background roll depends on the target: -220 degrees about z for Flying and -140
        // otherwise, with the same -180 about y.
        if (Transforming.Instance.transformToMode == Character.Mode.Flying) angle = new Vector3(0.0f, -180.0f, -220.0f);
        else                                                                angle = new Vector3(0.0f, -180.0f, -140.0f);

        backTransforming.transform.rotation = Quaternion.Euler( angle );
    }

    void UpdateParticlesEffect()
    {
        if (Transforming.Instance.transformToMode == Character.Mode.Running) particles.worldVelocity.y = -1;
        else                                                                 particles.worldVelocity.y = -7;
    }
}

/*
 * Supplies a frame delta and delayed calls measured in real time since startup rather than in
 * scaled game time, so both keep running when Time.timeScale changes. One persistent instance
 * computes deltaTime on each Update and checks the queued requests. Each request fires through
 * Unity's Invoke, by method name, once its delay has passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class FakeDeltaTime : MonoBehaviour
{
    /*** Array ***/

    public class InvokeRequest
    {
        public string methodName;
        public MonoBehaviour objRequest;
        public bool   repeating;
        public float  time;
        public float  initTime;
    };

    /*** Variables ***/

    // Private

    static FakeDeltaTime instance;
    float lastTime;
    float deltaTime;

    //Public

    public List<InvokeRequest> invokes;

    /*** Functions ***/

    //Property

    public static FakeDeltaTime Instance {
        get {
            if ( !instance ) {
                // Searches the scene when the static field is not yet set, e.g. when accessed
                // before this object's Awake.
                instance = FindObjectOfType( typeof (FakeDeltaTime ) ) as FakeDeltaTime;
            }
            return instance;
        }
    }

    public static float DeltaTime {
        get {
            return Instance.deltaTime;
        }
    }

    //MonoBehaviour

    void Awake()
    {
        DontDestroyOnLoad( gameObject );
        instance = this;
        // The request list is created here, so InitInvoke relies on Awake having run.
        invokes  = new List<InvokeRequest>();
    }

    void Start()
    {
        // The first frame's delta is measured from Start.
        lastTime = Time.realtimeSinceStartup;
    }
    
    void Update()
    {
        deltaTime = Time.realtimeSinceStartup - lastTime;
        lastTime  = Time.realtimeSinceStartup;

        for(int i = 0; i < invokes.Count; i += 1) {
            InvokeRequest invoke = invokes[i];

            // The comparison is strict, so a request fires on the first frame after its delay has
            // fully elapsed.
            if ( Time.realtimeSinceStartup - invoke.initTime > invoke.time ) {
                invoke.objRequest.Invoke( invoke.methodName, 0.0f );

                if ( !invoke.repeating ) {
                    invokes.RemoveAt( i );
                    // Steps back so the element that slid into this index is not skipped.
                    i -= 1;
                } else {
                    // Repeating requests restart from the frame they fired, so lateness adds up: a
                    // 2 s period that fired at 2.03 s next fires after 4.03 s.
                    invoke.initTime = Time.realtimeSinceStartup;
                }
            }
        }
    }

    //Functions

    protected static void InitInvoke(
        MonoBehaviour objRequest, 
        string methodName, 
        float time, 
        bool repeating) 
    {
        InvokeRequest invokeRequest = new InvokeRequest();
        invokeRequest.methodName    = methodName;
        invokeRequest.objRequest    = objRequest;
        invokeRequest.time          = time;
        invokeRequest.repeating     = repeating;
        invokeRequest.initTime      = Time.realtimeSinceStartup;

        Instance.invokes.Add( invokeRequest );
    }

    public static void Invoke(MonoBehaviour objRequest, string methodName, float time) 
    {
        InitInvoke(objRequest, methodName, time, false);
    }
    
    public static void InvokeRepeating(MonoBehaviour objRequest, string methodName, float time) 
    {
        InitInvoke(objRequest, methodName, time, true);
    }
}

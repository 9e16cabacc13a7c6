using UnityEngine;

/// <summary>
/// Class act as base to handle all touch on the screen 
/// it would detech the following touches long,normal and touch start
/// </summary>
public abstract class TouchHandler : MonoBehaviour
{
    public enum ScreenTouchType { TouchNormal = 0, TouchLong = 1 };

    /// <summary>
    /// Must be assigned, either here or by a subclass's Start, before any touch arrives, because
    /// every conversion uses it.
    /// </summary>
    [SerializeField]
    protected Camera cam;
    #region Private vars
    private bool touchStarted = false;
    private bool touchIsMoving = false;
    private bool touchEnded = false;
    private float touchStartTime = 0;
    private float duration = 0;
    private Vector3 initialMousePos = Vector3.zero;
    private Vector3 currMousePos = Vector3.zero;
    private Vector3 prevMousePos = Vector3.zero;
    private Vector3 deltaMove = Vector3.zero;
    //Will Update the vector constantly even if the Touch.Delta = Vector2.zero  
    public bool isTouchMovedConstantlyCalled = false;
    ScreenTouchType touchType;
    #endregion
    #region Editor Vars
    // touch is long when pressed for some time and also less sensitivity

    // wait time for whihc the user keeps the finger on screen for long
    [SerializeField]
    protected float touchLongTriggTime;
    // sensitivity of the touch of user will see how much he drag his finger on screen
    [SerializeField]
    protected float touchLongSensitivity = 20f;
    #endregion

    #region Abstract functions
    protected abstract void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType);
    protected abstract void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType);
    protected abstract void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType);
    #endregion

    #region Virtual functions
    //Virtual function to be overrided
    protected virtual void OnTouchLong() { }
    #endregion

    #region User click position functions
    /// <summary>
    /// Covert tap position into world position
    /// Note: the below method should only be call either OnTouchEnd()/OnTouchClick() becasue it may return change in position in OnTouchMove() 
    /// </summary>
    public Vector3 ConvertScreenToWorld(Vector3 tapPosition)
    {
        return cam.ScreenToWorldPoint(tapPosition);
    }

    /// <summary>
    /// Get the gameobject user has touched in the scene, use this method on OnTouchEnd()/OnTouchClick()
    /// Uses Ray to Collider to detect the touched gameObject by user 
    /// Note: the below method should only be call either OnTouchEnd()/OnTouchClick() becasue it may return change in position in OnTouchMove() 
    /// </summary>
    public GameObject GetTouchedGameObj(Vector3 tapPosition)
    {
        if (cam != null)
        {
            RaycastHit hit;
            if (Physics.Raycast(cam.ScreenPointToRay(tapPosition), out hit, cam.far))
            {
                return hit.transform.gameObject;
            }
            else
            { return null; }
        }
        else
        { return null; }
    }

    /// <summary>
    /// Get the gameobject array user has touched in the scene, use this method on OnTouchEnd()/OnTouchClick()
    /// Uses Ray to Collider to detect the touched gameObject by user 
    /// Note: the below method should only be call either OnTouchEnd()/OnTouchClick() becasue it may return change in position in OnTouchMove() 
    /// </summary>
    public GameObject[] GetTouchedGameObjs(Vector3 tapPosition)
    {
        if (cam != null)
        {
            // Casts the camera ray, like GetTouchedGameObj. It returns null rather than an empty
            // array when nothing is hit.
            RaycastHit[] hits = Physics.RaycastAll(cam.ScreenPointToRay(tapPosition), cam.far);
            if (hits.Length > 0)
            {
                GameObject[] goArray = new GameObject[hits.Length];
                for (int i = 0; i < goArray.Length; i++)
                {
                    goArray[i] = hits[i].transform.gameObject;
                }
                return goArray;
            }
            else
            { return null; }
        }
        else
        { return null; }
    }
    #endregion

    /// <summary>
    /// Runs in LateUpdate, so touch callbacks fire after all Update calls of the frame. Mouse
    /// button 0 also covers a single touch on mobile.
    /// </summary>
    void LateUpdate()
    {
        currMousePos = Input.mousePosition;
        // duration is computed every frame from the last start time. It is only meaningful while a
        // touch is active.
        duration = Time.time - touchStartTime;
        // deltaMove uses prevMousePos from the previous frame, which is set when the touch starts.
        // So the first moved frame measures from the start point.
        deltaMove = currMousePos - prevMousePos;
        //Start to detect finger pressed
        if (Input.GetMouseButton(0) && !touchStarted)
        {
            currMousePos = Input.mousePosition;
            touchStarted = true;
            prevMousePos = currMousePos;
            initialMousePos = currMousePos;
            touchStartTime = Time.time;
            OnTouchStart(currMousePos, touchType);
        } //Pressed working with finger and moving finger 
        else if (Input.GetMouseButton(0) && touchStarted)
        {
            touchIsMoving = true;

            SetTouchTypeAndTriggerEvent();

            prevMousePos = currMousePos;

            if (isTouchMovedConstantlyCalled)
            {
                OnTouchMoved(currMousePos, deltaMove, duration, touchType);
            }
            else
            {
                //Trigger OnTouchMove only if the curr & prev pos isnt same 
                if (deltaMove != Vector3.zero)
                {
                    OnTouchMoved(currMousePos, deltaMove, duration, touchType);
                }
            }

        }//finger is released from screen 
        else if (!Input.GetMouseButton(0))
        {
            // OnTouchEnd is called only once per release, because the reset clears touchStarted
            // after the callback runs.
            if (touchStarted || touchIsMoving)
            {
                // State is reset after OnTouchEnd, so the callback gets this touch's type.
                OnTouchEnd(currMousePos, duration, touchType);
                ResetAllVarOnTouchEnd();
            }
        }
    }

    #region Private functions
    private void SetTouchTypeAndTriggerEvent()
    {
        //Requirest to fix the issue where user is long pressing the screen without drag
        float mouseMoveDistance = Vector3.Distance(initialMousePos, currMousePos);
        // A long touch fires at most once per press, and only if the finger stays within
        // touchLongSensitivity (20 by default) of its start for at least touchLongTriggTime
        // seconds.
        if (!touchLongIsDone && mouseMoveDistance <= touchLongSensitivity && duration >= touchLongTriggTime)
        {
            touchType = ScreenTouchType.TouchLong;
            OnTouchLong();
            touchLongIsDone = true;
        }
    }

    private void ResetAllVarOnTouchEnd()
    {
        touchStarted = false;
        touchIsMoving = false;
        touchLongIsDone = false;
        touchType = ScreenTouchType.TouchNormal;
        prevMousePos = Vector3.zero;
        initialMousePos = Vector3.zero;
    }
    #endregion

    #region Private vars
    private bool touchLongIsDone = false;
    #endregion

    #region Public Properties
    /// <summary>
    /// Get and Set the touch type - Denotes the User touched on screen
    /// </summary>
    public ScreenTouchType TouchType
    {
        get { return touchType; }
        set { touchType = value; }
    }

    /// <summary>
    /// Get and Set the Camera - Generally for UI camera is assigned
    /// </summary>
    public Camera Cam
    {
        get { return this.cam; }
        set { this.cam = value; }
    }

    /// <summary>
    /// Get bool value to OnTouchMove() will be called constantly even if there is no deltaMove
    /// </summary>
    public bool IsTouchMovedConstantlyCalled
    {
        get { return this.isTouchMovedConstantlyCalled; }
        set { this.isTouchMovedConstantlyCalled = value; }
    }
    #endregion
}

/*
 * Lets the pointer drag this object and returns it to its starting world position on release. That
 * position is captured once, in Start.
 */
using UnityEngine;

public class TouchDrag : TouchHandler {

    private Vector3 orignalPosition;
    protected bool isClicked = false;
    public float DragPositionOffsetX = 0.0f;
    public float DragPositionOffsetY;

	// Use this for initialization
	protected virtual void Start () {
        orignalPosition = transform.position;
        // find if there is any other camera attached
        cam = GameObject.Find("tk2dCamera").GetComponent<Camera>();
    }

    protected override void OnTouchStart(Vector3 tapPositon, ScreenTouchType touchType)
    {
        // No hit test is made, so a press anywhere on screen starts dragging this object.
        isClicked = true;
    }

    protected override void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, ScreenTouchType touchType)
    {
        if (isClicked)
        {
            tapPosition = cam.ScreenToWorldPoint(tapPosition);
            // The offsets are fractions of screen size: DragPositionOffsetX 0.1 on an
            // 800-pixel-wide screen adds 80 to x. The z value is kept.
            transform.position = new Vector3(tapPosition.x + DragPositionOffsetX * Screen.width,
                tapPosition.y+DragPositionOffsetY*Screen.height, transform.position.z);
        }
    }

    protected override void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType)
    {
        if (isClicked)
        {
            isClicked = false;
            transform.position = orignalPosition; 
        }
    }
}

/*
 * Drags a RectTransform in both axes with the mouse and lets it glide after release, within
 * MinX..MaxX and MinY..MaxY. The mouse is read globally, so a press anywhere on screen starts a
 * drag. While the button is held, each frame moves the object by the pointer's frame delta times
 * K. After release, the last frame's delta is replayed with a weight that fades linearly to zero
 * over MaxTweenTime seconds. location and locationY hold the intended position; SetPosition and
 * SetPositionY either apply it or reset it to the current position.
 */
using UnityEngine;

public class DragenTexture : MonoBehaviour {
    public float MinX;
    public float MaxX;
    public float MinY;
    public float MaxY;

    public float MaxTweenTime = 0.7f;
    /// <summary>
    /// Scales pointer movement to object movement: at 0.5, a 20-pixel drag moves the object 10
    /// local units.
    /// </summary>
    public float K = 0.5f;

    private float location;
    private float locationY;

    private bool dragged;
    private float lastTouch;
    private float dragOffset;
    private float lastTouchY;
    private float dragOffsetY;


    private bool tweened;
    private float tweenTime;

    private RectTransform rt;

    void Start () {
        dragged = false;
        tweened = false;
        rt = GetComponent<RectTransform>();
        location = rt.localPosition.x;
        locationY = rt.localPosition.y;
    }
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            dragged = true;
            tweened = false;
            tweenTime = 0f;
            lastTouch = Input.mousePosition.x;
            lastTouchY = Input.mousePosition.y;
            // A tap released in this same frame must not glide on the last drag's speed.
            dragOffset = dragOffsetY = 0f;
        }
        if (Input.GetMouseButtonUp(0))
        {
            dragged = false;
            tweened = true;
        }
        if (dragged)
        {
            float touch_x = Input.mousePosition.x;
            // The offset is last minus current, so subtracting it moves the object the same way as
            // the pointer.
            dragOffset = lastTouch - touch_x;
            lastTouch = touch_x;
            location -= dragOffset * K;
            SetPosition(location);

            float touch_y = Input.mousePosition.y;
            dragOffsetY = lastTouchY - touch_y;
            lastTouchY = touch_y;
            locationY -= dragOffsetY * K;
            SetPositionY(locationY);
        }
        else if (tweened)
        {
            tweenTime += Time.deltaTime;
            if (tweenTime > MaxTweenTime)
            {
                tweened = false;
            }
            else
            {
                // Example: dragOffset 10 and MaxTweenTime 0.7 give a step of 5 at tweenTime 0.35;
                // times K 0.5, that is 2.5 units this frame.
                float offset = dragOffset * (1f - tweenTime / MaxTweenTime);
                location -= offset * K;
                SetPosition(location);

                float offsetY = dragOffsetY * (1f - tweenTime / MaxTweenTime);
                locationY -= offsetY * K;
                SetPositionY(locationY);
            }
        }
    }

    public void SetPosition(float position)
    {
        // An out-of-range position is dropped, not clamped, and location snaps back to the applied
        // position. Example: with MaxX 100, at 98 a step to 103 leaves it at 98.
        if (position > MaxX || position < MinX)
        {
            location = rt.localPosition.x;
            return;
        }
        // z is always reset to 0.
        rt.localPosition = new Vector3(position, rt.localPosition.y, 0);
    }

    public void SetPositionY(float position)
    {
        if (position > MaxY || position < MinY)
        {
            locationY = rt.localPosition.y;
            return;
        }
        rt.localPosition = new Vector3(rt.localPosition.x, position, 0);
    }
}

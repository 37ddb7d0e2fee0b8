/*
 * Turns a camera rig from UI drags: horizontal motion rotates yaw about up and vertical motion
 * rotates pich about left, each from an accumulated, clamped angle. Start hooks the handlers
 * through EventTriggerListener. The first drag event of a gesture fires OnDragStart. StopDrag
 * fires OnDragEnd on end-drag, after 0.3 seconds without drag events, or on SetActive(false).
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 挂在相机上 向左右上下移动相机
/// </summary>
public class MoveCtrol : MonoBehaviour {

    public Transform yaw;
    public Transform pich;

    private float totalTime;
    /// <summary>
    /// Seconds without a drag event before a drag counts as ended; OnDrag resets totalTime to zero.
    /// </summary>
    private float endTime = 0.3f;
    private bool isDrag = false;
    private bool isDragEnd = true;

    private float rotationX = 0;
    private float rotationY = 0;
    public float speed = 0.3f;
    private float deltaX;
    private float deltaY;

    public bool enable = true;

    /// <summary>
    /// 相机左右旋转的角度
    /// </summary>
    private float left=-90f;
    private float right=90f;

    /// <summary>
    /// 相机的上下旋转的角度
    /// </summary>
    private float up=-85f;
    private float down=45f;
    public UnityEngine.Events.UnityAction OnDragStart;
    public UnityEngine.Events.UnityAction OnDragEnd;

    void Start ()
    {
        EventTriggerListener.Get(gameObject).onDrag = OnDrag;
        EventTriggerListener.Get(gameObject).onEndDrag = OnEndDrag;
        EventTriggerListener.Get(gameObject).onBeginDrag = OnBeginDrag;
    }
    // Update is called once per frame
    void Update () 
    {
        if (isDrag && enable)
        {
            totalTime += Time.deltaTime;
            // Ends a gesture whose pointer stopped sending drag events, e.g. one held still for
            // over 0.3 seconds.
            if (totalTime > endTime)
            {
                StopDrag();
            }
        }
    }
    public void SetActive(bool val)
    {
        if (enable == val)
            return;
        enable = val;

        // Disabling always calls StopDrag, so OnDragEnd fires even if no drag was in progress.
        if(enable==false)
        {
            StopDrag();
        }
        else
        {

        }
    }

    private void OnBeginDrag()
    {

    }

    private void OnDrag(GameObject go, PointerEventData eventData)
    {
        Vector2 delta = eventData.delta;
        if (!enable)
            return;
        totalTime = 0;

        // isDragEnd marks that the next drag event starts a new gesture, so OnDragStart fires once
        // per gesture.
        if (isDragEnd)
        {
            isDrag = true;
            isDragEnd = false;
            OnDragStart();
        }

        // With speed 0.3, a 10-pixel horizontal move adds 3 degrees to rotationX, clamped to
        // −90..90; rotationY is clamped to −85..45.
        deltaX = delta.x * speed;
        deltaY = delta.y * speed;

        rotationX += deltaX;
        rotationY += deltaY;

        if (rotationX <= left)
        {
            rotationX = left;
        }
        else if (rotationX >= right)
        {
            rotationX = right;
        }

        yaw.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);

        if (rotationY <= up)
        {
            rotationY = up;
        }
        else if (rotationY >= down)
        {
            rotationY = down;
        }

        pich.localRotation = Quaternion.AngleAxis(rotationY, Vector3.left);
    }

    private void OnEndDrag(GameObject go, PointerEventData eventData)
    {
        if (isDrag)
            StopDrag();
    }

    private void OnBeginDrag(GameObject go, PointerEventData eventData)
    {
        deltaX = 0;
        deltaY = 0;
    }

    private void StopDrag()
    {
        isDrag = false;
        isDragEnd = true;
        totalTime = 0;
        OnDragEnd();
    }
}

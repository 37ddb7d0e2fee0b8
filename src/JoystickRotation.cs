/*
 * Turns an arrow to point in the direction of the joystick knob's local position while MoveDown
 * has made it visible. MoveUp hides the arrow.
 */
using UnityEngine;
using UnityEngine.UI;
public class JoystickRotation : MonoBehaviour
{

    // Use this for initialization
    public GameObject Arrow;//箭头

    private RectTransform rt;//摇杆

    private bool visible;

    private Image image;

    Vector2 upDirection = new Vector2(0, 30);
    void Start()
    {
        Arrow.SetActive(false);
        visible = false;
        rt = GetComponent<RectTransform>();//获取摇杆

        image = GetComponent<Image>();
    }
    //鼠标左键按下，将摇杆可见
    public void MoveDown()
    {
        visible = true;
    }

    //左键抬起，摇杆不可见
    public void MoveUp()
    {
        visible = false;
        Arrow.SetActive(false);
    }
    void Update()
    {
        if (!visible)
        {
            return;
        }

        Vector2 v = new Vector2(rt.localPosition.x, rt.localPosition.y);//获取到摇杆的方向向量

        // A knob at the centre has no direction, so the arrow is hidden.
        if (v.magnitude > 0.00001f)
        {
            // Vector2.Angle is unsigned, from 0 to 180, so the sign comes from the side: v = (30,
            // 0) gives 90, which becomes -90.
            float angle = Vector2.Angle(upDirection, v);//求出旋转方向与Y轴的夹角
            if (v.x > 0)//判断是顺时针还是逆时针旋转
            {
                angle = -angle;
            }
            Arrow.transform.localEulerAngles = new Vector3(0, 0, angle);

            if (image.IsActive())
            {
                Arrow.SetActive(true);
            }
        }
        else
        {
            Arrow.SetActive(false);
        }
    }
}

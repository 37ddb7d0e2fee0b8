/*
 * Places this object's RectTransform at x equal to the target slider's rect width, keeping its y,
 * plus m_vec2Offset, and hides its Image exactly when the slider's value equals maxValue. Start
 * positions it once, so ChangePosition must be called again after the slider changes.
 */
using UnityEngine;
using UnityEngine.UI;
///<summary>
/// 此小蓝点的作用是：跟随在目标滑动条右侧的指示点，滑动条满值时隐藏
///</summary>
/// 
[ExecuteInEditMode]
public class PointCtrl : MonoBehaviour
{
    // 为了使小蓝点在图片前方要添加的偏移量
    public Vector2 m_vec2Offset;

    public RectTransform m_rtTarget;
    public Slider m_slTarget;

    // Use this for initialization
    void Start()
    {
        m_slTarget = m_rtTarget.GetComponent<Slider>();
        ChangePosition();
    }

    //重设小蓝点的位置
    public void ChangePosition()
    {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(m_rtTarget.rect.width, GetComponent<RectTransform>().anchoredPosition.y) + m_vec2Offset;

        // 重合时要将小蓝点隐藏
        if (m_slTarget.value == m_slTarget.maxValue)
        {
            transform.GetComponent<Image>().enabled = false;
        }
        else
        {
            transform.GetComponent<Image>().enabled = true;
        }
    }
}

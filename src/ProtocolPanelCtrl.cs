/*
 * Start sets the content's height to the text's preferred height rounded up, for example 123.2 to
 * 124, keeping the width; text changed later does not resize it.
 */
using UnityEngine;
using UnityEngine.UI;


///<summary>
/// 此组件作用为：根据预制提示文本信息调整背景面板大小
///</summary>
/// 

public class ProtocolPanelCtrl : MonoBehaviour
{
    // 配置打板的内容
    public RectTransform m_rtContent;
    public Text m_tMainText;
    // 根据文本计算面板大小
    public float m_fPerHeigh;

    // Use this for initialization
    void Start()
    {
        m_fPerHeigh = Mathf.Ceil(m_tMainText.preferredHeight);
        float fWidth = m_rtContent.sizeDelta.x;
        m_rtContent.sizeDelta = new Vector2(fWidth, m_fPerHeigh);
    }
}

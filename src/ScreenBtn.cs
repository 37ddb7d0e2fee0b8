/*
 * Polls mouse button 0 every frame: a press records the position and moves the icon to the last
 * sibling slot, and a release within m_minDistance pixels places the icon at that point in canvas
 * space. Init clears both points and hides the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenBtn : MonoBehaviour
{
    // 拖拽包含的信息
    public Image m_imaIcon;
    public Canvas m_tCanvas;

    // 触控距离范围
    public Vector2 m_vec2Down = Vector2.zero;
    public Vector2 m_vec2Up = Vector2.zero;
    public float m_minDistance = 100;


    void Awake()
    {
        m_tCanvas = GetComponentInParent<Canvas>();
        // GetComponentInChildren also checks this object, so an Image on it is picked before any
        // child's.
        m_imaIcon = GetComponentInChildren<Image>(true);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_vec2Down = Input.mousePosition;

            m_imaIcon.transform.SetAsLastSibling();
        }
        if (Input.GetMouseButtonUp(0))
        {


            m_vec2Up = Input.mousePosition;
            float fDistance = Vector2.Distance(m_vec2Down, m_vec2Up);
            // Example: a press at (100,100) and release at (160,180) are 100 apart, which is not
            // below the default 100, so the icon stays.
            if (fDistance < m_minDistance)
            {
                Vector2 v2Result;
                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(m_tCanvas.transform as RectTransform,
                                                                            Input.mousePosition, m_tCanvas.worldCamera,
                                                                            out v2Result))
                {
                    m_imaIcon.GetComponent<RectTransform>().anchoredPosition = v2Result;

                    m_imaIcon.gameObject.SetActive(false);
                    // Turning it off and on again makes its components receive OnDisable and
                    // OnEnable even when it was already active.
                    m_imaIcon.gameObject.SetActive(true);
                }
            }
        }
    }

    public void Init()
    {
        m_vec2Up = Vector2.zero;
        m_vec2Down = m_vec2Up;
        m_imaIcon.gameObject.SetActive(false);
    }
}

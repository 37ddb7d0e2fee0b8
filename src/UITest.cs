using UnityEngine;
using UnityEngine.UI;

public class UITest : MonoBehaviour
{
    bool m_bDebugOnScreen = false;
    GUIStyle style;
    // Use this for initialization
    void Start()
    {
        style = new GUIStyle();
        style.normal.textColor = Color.red;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Logs every child of the object named "show" and the active state of that child's first
    /// child, if it has one.
    /// </summary>
    public void BtnFcn()
    {
        if (!m_bDebugOnScreen)
        {
            m_bDebugOnScreen = true;
        }
        GameObject go = GameObject.Find("show");
        if (go != null)
        {
            if (go.transform.childCount <= 0)
            {
                Debug.LogError("No Child");
                return;
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Debug.LogError(go.transform.GetChild(i).name);
                if (go.transform.GetChild(i).childCount > 0)
                    Debug.LogError(go.transform.GetChild(i).GetChild(0).name + "        __activeSelf__      " + go.transform.GetChild(i).GetChild(0).gameObject.activeSelf);
            }
        }
    }

    public void BtnFcn2()
    {
        GameObject go = GameObject.Find("LobbyWindow");
        if (go != null)
        {
            RawImage image = go.transform.GetComponentInChildren<RawImage>();
        }
    }

    void OnGUI()
    {
    }
    /// <summary>
    /// Nothing in this class calls this.
    /// </summary>
    void MyInvoke()
    {
        m_bDebugOnScreen = false;
    }
}

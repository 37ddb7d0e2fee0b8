/*
 * Presses a source button and a target button one after the other, with the target found by name
 * in the scene. Start and FindButton poll GameObject.Find each frame until a Button named
 * m_strTarget exists. ButtonClick invokes source then target, while ButtonClick2 invokes target
 * then source, or starts the search if the target is not yet known.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ButtonTest : MonoBehaviour {

    public Button m_btnSource;
    public Button m_btnTarget;
    public string m_strTarget;
    public Transform m_tCanves;

    public float m_fWaitTime;

    IEnumerator Start()
    {
        m_tCanves = GameObject.Find("Canvas").transform;

        // The do-while looks at least once, and keeps polling if the named object exists but
        // GetComponent finds no Button on it.
        do
        {
            if (GameObject.Find(m_strTarget) != null)
            {
                m_btnTarget = GameObject.Find(m_strTarget).GetComponent<Button>();
            }
            yield return new WaitForEndOfFrame();
        }
        while (m_btnTarget == null);

        Debug.LogError("Find m_btnTarget                " + m_btnTarget.name);

        yield return new WaitForEndOfFrame();
    }

    public void ButtonClick()
    {
        m_btnSource.onClick.Invoke();
        WaitTime_Run();
    }


    void WaitTime_Run() { 
        // The target is only pressed once it is found and when the source click left the canvas
        // raycaster enabled, so a click lock skips it.
        if (m_btnTarget != null && m_tCanves.GetComponent<GraphicRaycaster>().enabled)
        {
            Debug.LogError(m_btnTarget.name + "                 GraphicRaycaster.enabled    " + m_tCanves.GetComponent<GraphicRaycaster>().enabled);
            m_btnTarget.onClick.Invoke(); 
        }
    }

    public void ButtonClick2()
    {
        if (m_btnTarget != null)
        {
            m_btnTarget.onClick.Invoke();
            WaitTime_Run2();
        }
        else
        {
            StartCoroutine(FindButton());
        }
    }

    void WaitTime_Run2()
    {
        // No null check is needed here, since ButtonClick2 calls this only once m_btnTarget is
        // set; the source press is skipped if the target's click disabled the raycaster.
        if (m_tCanves.GetComponent<GraphicRaycaster>().enabled)
        {
            Debug.LogError(m_btnTarget.name + "                 GraphicRaycaster.enabled    " + m_tCanves.GetComponent<GraphicRaycaster>().enabled);
            m_btnSource.onClick.Invoke();
        }
    }


    /// <summary>
    /// Same polling as Start, run on demand when ButtonClick2 finds no target; each call starts a
    /// new coroutine.
    /// </summary>
    IEnumerator FindButton()
    {
        m_tCanves = GameObject.Find("Canvas").transform;

        do
        {
            if (GameObject.Find(m_strTarget) != null)
            {
                m_btnTarget = GameObject.Find(m_strTarget).GetComponent<Button>();
            }
            yield return new WaitForEndOfFrame();
        }
        while (m_btnTarget == null);

        Debug.LogError("Find m_btnTarget                " + m_btnTarget.name);

        yield return new WaitForEndOfFrame();
    }

}

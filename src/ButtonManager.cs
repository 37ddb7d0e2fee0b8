/*
 * Blocks UI clicks for half a second after any button under a given window is pressed. Start finds
 * the canvas GraphicRaycaster and builds CloseOtherButton, which disables it and schedules Fun by
 * name to turn it back on. ChangeButtonState adds that action to every button, so it must run
 * after Start has assigned it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour {

    public GraphicRaycaster m_grSelf;

    void Start ()
    {
        m_grSelf = GameObject.Find("Canvas").GetComponentInChildren<GraphicRaycaster>(true);
        CloseOtherButton = () =>
         {
             m_grSelf.enabled = false;
             Debug.LogError("GraphicRaycaster enabled false");
             Invoke("Fun", 0.5f);
             return;
         };
    }

    public void LockButtonClick(bool val)
    {
        m_grSelf.enabled = val;
    }

    public UnityEngine.Events.UnityAction CloseOtherButton;
    public void ChangeButtonState(Transform winRoot)
    {
        Button[] buttonArr = winRoot.GetComponentsInChildren<Button>(true);
        for (int i = 0; i < buttonArr.Length; i++)
        {
            buttonArr[i].onClick.AddListener(CloseOtherButton);
        }
    }

    void Fun()
    {
        m_grSelf.enabled = true;
        Debug.LogError("GraphicRaycaster enabled true");
    }

}

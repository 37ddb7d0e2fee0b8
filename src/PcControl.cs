using UnityEngine;
using UnityEngine.UI;


public class PcControl : MonoBehaviour
{
    /// <summary>
    /// Looked up on the same GameObject at start.
    /// </summary>
    private SoldierControl sc;
    private bool move = false;
    public bool m_bUseFireKey = true;   // 是否使用频繁的 keyDown/keyUp 按键调用

    // Use this for initialization
    void Start()
    {
        sc = GetComponent<SoldierControl>();
    }

    // Update is called once per frame
    void Update()
    {
    }
}

/*
 * Checks the text of this object's InputField and sets one flag per error: the text is empty, its
 * length differs from m_nLen, a character is outside ASCII letters and digits, or the first
 * character isn't '1'. Because of ExecuteInEditMode, Start also runs in the editor.
 */
using UnityEngine;
using UnityEngine.UI;
[ExecuteInEditMode]
public class InputCtrl : MonoBehaviour
{



    public InputField m_ifInput;
    public char[] temp;
    [Header("长度错误 0")]
    public bool m_bEmptyErr;

    [Header("长度错误")]
    public bool m_bLenErr;

    [Header("非法输入错误")]
    public bool m_bInputErr;

    [Header("非法输入错误,首位数字不是1")]
    public bool m_bInputErrFirst;

    public int m_nLen = 10;
    void Start()
    {
        m_ifInput = GetComponent<InputField>();
    }

    public void Judgement()
    {
        m_bEmptyErr = false;
        m_bLenErr = false;
        m_bInputErr = false;
        m_bInputErrFirst = false;

        temp = m_ifInput.text.ToCharArray();
        // The character flags are set before the empty check. Empty text skips this loop and only
        // sets m_bEmptyErr.
        foreach (char item in temp)
        {
            if (temp[0] != '1')
            {
                m_bInputErrFirst = true;
            }

            if (!IsLetterOrDigit(item))
            {
                m_bInputErr = true;
                break;
            }
        }

        if (m_ifInput.text.Length == 0)
        {
            m_bEmptyErr = true;
            return;
        }

        if (m_ifInput.text.Length != m_nLen)
        {
            m_bLenErr = true;
        }

        if (m_bInputErr)
        {
            Debug.LogError("非法输入");
        }
    }

    /// <summary>
    /// Accepts only ASCII 0-9, A-Z and a-z.
    /// </summary>
    public bool IsLetterOrDigit(char i)
    {
        if (i >= '0' && i <= '9') return true;
        if (i >= 'A' && i <= 'Z') return true;
        if (i >= 'a' && i <= 'z') return true;
        return false;
    }

}

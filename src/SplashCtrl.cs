/*
 * Keeps the splash image hidden until Show, then counts m_showTime seconds down in Update and
 * calls Hide. Hide disables the image, runs the finish callback and destroys this whole
 * GameObject, so an instance shows only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashCtrl : MonoBehaviour
{
    public Image m_splashImg;
    public float m_showTime = 3.0f;
    bool m_bIsShowed = false;
    float m_showTimeLeft = 0.0f;

    FinishHandler m_FinishCallback;

    void Awake()
    {
        m_splashImg.enabled = false;
    }
    void Update()
    {
        if (!m_bIsShowed)
        {
            return;
        }

        // Counting starts only after Show sets m_bIsShowed.
        m_showTimeLeft -= Time.deltaTime;
        if (m_showTimeLeft <= 0)
        {
            Hide();
        }
    }

    public void Show(FinishHandler callback)
    {
        m_bIsShowed = true;
        m_showTimeLeft = m_showTime;
        m_splashImg.enabled = true;
        m_FinishCallback = callback;
    }
    public void Hide()
    {
        m_bIsShowed = false;
        m_splashImg.enabled = false;
        if (m_FinishCallback != null)
        {
            m_FinishCallback();
        }
        Destroy(gameObject);
    }
}

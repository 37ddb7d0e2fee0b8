/*
 * Draws a health bar from three stacked sliders. The main slider jumps to the new HP. A red damage
 * slider holds the old value, then shrinks down to it. A splash slider flashes the pre-hit value
 * and fades out. GotDamage clamps each change and DamageEffectStart chooses either a gradual heal
 * or the delay, shrink and splash of a hit. Update then advances every timed effect once per
 * frame. With m_isAutoHide set, all child Images fade out after a change and get full alpha back
 * on the next one.
 */
using UnityEngine;
using UnityEngine.UI;

public class HpBar : MonoBehaviour
{
    //for test
    public int TestDamage = -30;
    public int TestAddHp = 100;
    public float m_autoHideDelay = 1f;
    public float m_autoHideTime = 0.3f;
    public float m_damageAnimSpeed = 1.5f;
    public Slider m_hpSlider;

    public Slider m_damageSlider;

    public Slider m_splashSlider;

    /// <summary>
    /// Fill of the splash slider, which is the HP fraction from before the latest hit.
    /// </summary>
    private float m_splashAmount = 1f;
    public float m_splashTime = 0.15f;
    public float m_splashStartAlpha = 0.7f;
    public float m_splashEndAlpha = 0.3f;


    public float m_damageDelayTime = 0.2f;
    public bool m_isAutoHide;
    public bool m_isHideWhenDamaged;
    public int m_maxHp;

    private bool m_isNeedHide;
    private float m_curAutoHideDelay;
    private float m_curAutoHideTime;

    private Image[] m_allWidgets;

    /// <summary>
    /// Fill of the trailing damage slider, which after a hit catches down to the main slider.
    /// </summary>
    private float m_damagePercent = 1f;
    private float m_addedHpPercent = 1f;
    public int m_curHP;
    private Image m_splashImg;
    private bool m_isSplashing;
    private float m_splashTimeLeft;

    private bool m_isDamageDelaying;
    private float m_delayTimeLeft;

    private bool m_isDamageEffecting;

    private bool m_isAddHpEffecting;
    // Use this for initialization
    void Awake()
    {
        m_splashImg = m_splashSlider.GetComponentInChildren<Image>();
        m_allWidgets = GetComponentsInChildren<Image>();
    }

    void Start()
    {
        // A zero maximum would make every fraction divide by zero, so a bar of 1 out of 1 is used
        // instead.
        if (m_maxHp == 0)
        {
            SetMaxHp(1);
            SetCurHp(1, false);
        }
        else
        {
            SetCurHp(m_maxHp, false);
        }
        AutoHide();
    }

    private void Update()
    {
        DelayTick(Time.deltaTime);
        RedEffectTick(Time.deltaTime);
        SplashTick(Time.deltaTime);
        AutoHideUpdate(Time.deltaTime);
        AddHpEffectTick(Time.deltaTime);
    }

    //设置最大血条值
    public void SetMaxHp(int max)
    {
        m_maxHp = max;
    }

    //设置当前血值，isShowEffect 为真 走逻辑，为假直接设置血条百分比
    public void SetCurHp(int hp, bool isShowEffect)
    {
        // Without effect, all three sliders snap to hp/max and the splash is hidden. With effect,
        // the difference goes to GotDamage: current 80 and hp 50 give d = -30.
        if (!isShowEffect)
        {
            m_curHP = hp;
            float percent = m_curHP * 1f / m_maxHp;
            m_damagePercent = percent;
            m_splashAmount = m_damagePercent;

            m_splashSlider.gameObject.SetActive(false);
            SetSliderValue(m_hpSlider, percent);
            SetSliderValue(m_damageSlider, percent);
            SetSliderValue(m_splashSlider, percent);
        }
        else
        {
            GotDamage(hp - m_curHP);
        }
    }



    //受到伤害接口
    public void GotDamage(int d)
    {
        Show();

        // A negative d lowers HP and a positive one heals. The result is clamped to 0..m_maxHp,
        // and realDamage is the clamped change: current 20 and d = -30 give newhp 0 and realDamage
        // -20.
        int newhp = m_curHP + d;
        if (newhp < 0)
        {
            newhp = 0;
        }
        else if (newhp > m_maxHp)
        {
            newhp = m_maxHp;
        }

        int realDamage = newhp - m_curHP;

        m_curHP = newhp;

        DamageEffectStart(realDamage);
        AutoHide();
    }
    private void SetSliderValue(Slider slider, float value)
    {
        slider.value = value;
    }
    private float GetSliderValue(Slider slider)
    {
        return slider.value;
    }
    private void DamageEffectStart(int realDamage)//受伤害才处理
    {
        if (realDamage > 0)//加血
        {
            m_addedHpPercent = m_curHP * 1f / m_maxHp;
            // DelayEnd would start the red effect if a delay was pending, so it runs before
            // RedEffectEnd, which then hides the damage slider. A zero change skips this and takes
            // the damage path.
            DelayEnd();
            RedEffectEnd();
            AddHpEffectStart();
            return;
        }

        // Finishing a running heal first, so it can't lift the main slider again after it is set
        // to the new HP.
        AddHpEffectEnd();
        SetSliderValue(m_hpSlider, m_curHP * 1f / m_maxHp);
        // realDamage is negative here, so this is the HP before the hit: max 100, now 50 and
        // realDamage -30 give 0.8.
        m_splashAmount = (m_curHP - realDamage) * 1f / m_maxHp;
        // A fresh hit waits m_damageDelayTime first. A hit during the shrink keeps shrinking from
        // the current m_damagePercent.
        if (!m_isDamageEffecting)
        {
            DelayStart();
        }
        else
        {
            RedEffectStart();
        }
        SplashStart();
    }
    private void DelayStart()
    {
        m_isDamageDelaying = true;
        m_delayTimeLeft = m_damageDelayTime;

        m_damageSlider.gameObject.SetActive(true);
        SetSliderValue(m_damageSlider, m_damagePercent);
    }

    private void DelayTick(float dt)
    {
        if (!m_isDamageDelaying)
            return;

        m_delayTimeLeft -= dt;
        if (m_delayTimeLeft <= 0f)
        {
            DelayEnd();
        }
    }
    private void DelayEnd()
    {
        if (!m_isDamageDelaying)
        {
            return;
        }

        m_isDamageDelaying = false;
        RedEffectStart();
    }

    private void RedEffectStart()
    {
        m_isDamageEffecting = true;

        m_damageSlider.gameObject.SetActive(true);
        SetSliderValue(m_damageSlider, m_damagePercent);
    }



    private void RedEffectTick(float dt)
    {
        if (!m_isDamageEffecting)
            return;

        // Shrinks by m_damageAnimSpeed per second, so 1.5 with dt 0.02 removes 0.03. It stops at
        // the main slider's value.
        float delta = dt * m_damageAnimSpeed;
        m_damagePercent = m_damagePercent - delta;
        if (m_damagePercent <= GetSliderValue(m_hpSlider))
        {
            m_damagePercent = GetSliderValue(m_hpSlider);
            RedEffectEnd();
        }

        SetSliderValue(m_damageSlider, m_damagePercent);
    }

    private void RedEffectEnd()
    {
        m_isDamageEffecting = false;
        m_damageSlider.gameObject.SetActive(false);
    }

    private void SplashStart()
    {
        m_isSplashing = true;
        m_splashTimeLeft = m_splashTime;

        m_splashSlider.gameObject.SetActive(true);
        SetSliderValue(m_splashSlider, m_splashAmount);

        SetImageAlpha(m_splashImg, 1f);
    }
    private void SplashTick(float dt)
    {
        if (!m_isSplashing)
            return;

        m_splashTimeLeft = m_splashTimeLeft - dt;
        if (m_splashTimeLeft <= 0f)
        {
            m_splashTimeLeft = 0f;
            SplashEnd();
        }

        // t falls from 1 to 0 as time runs out, taking alpha from start to end alpha. With the
        // defaults, 0.075 s left of 0.15 gives t 0.5 and alpha 0.5.
        float alpha = Mathf.Lerp(m_splashEndAlpha, m_splashStartAlpha, m_splashTimeLeft / m_splashTime);
        SetImageAlpha(m_splashImg, alpha);
    }

    private void SplashEnd()
    {
        if (!m_isSplashing)
        {
            return;
        }

        m_isSplashing = false;
        m_splashSlider.gameObject.SetActive(false);
    }

    private void AddHpEffectStart()
    {
        m_isAddHpEffecting = true;
    }

    private void AddHpEffectTick(float dt)
    {
        if (!m_isAddHpEffecting)
            return;

        float delta = dt * m_damageAnimSpeed;
        // Raises the main slider by m_damageAnimSpeed per second up to m_addedHpPercent. The
        // damage slider and m_damagePercent stay level with it, so a later hit trails from the
        // shown value.
        float now = GetSliderValue(m_hpSlider);
        now += delta;
        if (now >= m_addedHpPercent)
        {
            now = m_addedHpPercent;
            AddHpEffectEnd();
        }

        SetSliderValue(m_hpSlider, now);
        SetSliderValue(m_damageSlider, now);
        m_damagePercent = now;
    }

    private void AddHpEffectEnd()
    {
        if (!m_isAddHpEffecting)
            return;

        SetSliderValue(m_hpSlider, m_addedHpPercent);
        SetSliderValue(m_damageSlider, m_addedHpPercent);
        m_damagePercent = m_addedHpPercent;

        m_isAddHpEffecting = false;
    }
    private void SetImageAlpha(Image image, float alpha)
    {
        Color color = image.color;
        color.a = alpha;
        image.color = color;
    }




    private void Show()
    {
        if (!m_isAutoHide)
            return;

        m_isNeedHide = false;
        for (int i = 0; i < m_allWidgets.Length; ++i)
        {
            Color color = m_allWidgets[i].color;
            color.a = 1f;
            m_allWidgets[i].color = color;
        }
    }

    private void AutoHide()
    {
        if (!m_isAutoHide)
            return;

        // With m_isHideWhenDamaged off, the bar stays visible while HP is below full.
        if (m_curHP != m_maxHp && !m_isHideWhenDamaged)
            return;

        m_isNeedHide = true;
        m_curAutoHideDelay = 0;
        m_curAutoHideTime = 0;
    }

    private void AutoHideUpdate(float dt)
    {
        if (!m_isNeedHide)
            return;

        // Waits m_autoHideDelay seconds, then fades over m_autoHideTime. With the defaults, 0.15 s
        // into the fade gives progress 0.5 and alpha 0.5. Progress past 1 on the last frame is
        // clamped by Mathf.Lerp to alpha 0.
        if (m_curAutoHideDelay < m_autoHideDelay)
        {
            m_curAutoHideDelay += dt;
            return;
        }

        if (m_curAutoHideTime >= m_autoHideTime)
        {
            m_isNeedHide = false;
            return;
        }

        m_curAutoHideTime += dt;

        float progress = m_curAutoHideTime / m_autoHideTime;
        for (int i = 0; i < m_allWidgets.Length; ++i)
        {
            Color color = m_allWidgets[i].color;
            color.a = Mathf.Lerp(1f, 0f, progress);
            m_allWidgets[i].color = color;
        }
    }
}

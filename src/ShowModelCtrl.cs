/*
 * Drives a display model's lock look and weapon effect, acting only on objects tagged WeaponShow,
 * SoldierShow, WingmanShow or LobbyWeaponShow. Awake caches the first Renderer's material and its
 * main texture, hides m_goModel unless m_bIsDebug is set, and finds an "spx_weapon" child whose
 * hierarchy moves to the "WeaponEffect" layer. Both ChangeModelTexture overloads then reapply that
 * texture, tint "_MainColor" with the lock or unlock color, record the state and show m_goModel.
 * ChangeEffectController swaps the effect's animator controller by name from m_arCtr.
 */
using UnityEngine;

public class ShowModelCtrl : MonoBehaviour
{
    // tag为WeaponShow为武器  SoldierShow为士兵  WingmanShow为僚机
    [HideInInspector]
    public Transform m_tShow;
    [HideInInspector]
    public Transform m_tScaleRoot;
    [HideInInspector]
    public Transform m_tRotateRoot;

    public Transform m_tTarget;
    /// <summary>
    /// Renderer.material gives this renderer its own material instance, so tinting it leaves other
    /// objects sharing the asset unchanged.
    /// </summary>
    public Material m_matTarget;
    [HideInInspector]
    public Color m_cMatColor;

    /// <summary>
    /// Both states reapply this same texture, so lock and unlock differ only in the "_MainColor"
    /// tint.
    /// </summary>
    public Texture m_picUnLock;
    public Color m_cLock;
    public Color m_cUnLock;
    // 代码切换状态
    [Header("是否解锁")]
    public LockState m_enumState = LockState.Def;
    public enum LockState
    {
        Lock,
        Unlock,
        /// <summary>
        /// Def changes no material in either overload; it only sets the state and shows m_goModel.
        /// </summary>
        Def
    }
    public GameObject m_goModel;

    // 新建武器流动效果关联|分加农炮跟非加农炮两种
    public RuntimeAnimatorController[] m_arCtr = new RuntimeAnimatorController[4];
    [Space(5)]
    // 武器流光特效物体
    public GameObject m_goWeaponEffect;
    public bool m_bIsLongWeapon = false;
    // 武器流光控制器
    [Header("武器流光控制器")]
    [Space(10)]
    public Animator m_aniWeaponEffect = null;
    // 显示流动效果时间
    [HideInInspector]
    public float m_fDuration = 1f;
    // 调试开关， 正式模式为false
    [Space(5)]
    public bool m_bIsDebug = true;

    void Awake()
    {
        // For any other tag Awake returns before caching the material; both ChangeModelTexture
        // overloads repeat this tag check, so they never touch it.
        if (gameObject.tag == "WeaponShow" || gameObject.tag == "SoldierShow" || gameObject.tag == "WingmanShow" || gameObject.tag == "LobbyWeaponShow")
        {
            m_tTarget = gameObject.GetComponentInChildren<Renderer>().transform;
            m_matTarget = m_tTarget.GetComponent<Renderer>().material;
            m_picUnLock = m_matTarget.mainTexture;
        }
        else
        {
            return;
        }

        if (m_goModel != null && !m_bIsDebug)
        {
            m_goModel.SetActive(false);
        }

        Transform[] tChilds = transform.GetComponentsInChildren<Transform>();

        foreach (Transform item in tChilds)
        {
            // The search covers only active objects, and without a break the last matching child
            // wins.
            if (item.name.StartsWith("spx_weapon"))
            {
                m_goWeaponEffect = item.gameObject;
                m_aniWeaponEffect = m_goWeaponEffect.GetComponentInChildren<Animator>(true);
            }
        }

        if (m_goWeaponEffect != null)
        {
            Transform[] childs = m_goWeaponEffect.GetComponentsInChildren<Transform>();
            for (int i = 0; i < childs.Length; i++)
            {
                childs[i].gameObject.layer = LayerMask.NameToLayer("WeaponEffect");
            }
        }
    }

    /// <summary> 根据字符串设置 </summary>
    public void ChangeModelTexture(string state)
    {
        if (gameObject.tag == "WeaponShow" || gameObject.tag == "SoldierShow" || gameObject.tag == "WingmanShow" || gameObject.tag == "LobbyWeaponShow")
        {
        }
        else
        {
            return;
        }

        // Enum.Parse throws for a string that names no LockState member, before any material
        // change; names are case-sensitive.
        m_enumState = (LockState)System.Enum.Parse(typeof(LockState), state);

        if (state == LockState.Unlock.ToString())
        {
            m_matTarget.mainTexture = m_picUnLock;
            m_matTarget.SetColor("_MainColor", m_cUnLock);

            // Only the string overload sets m_bSoldierUnlock, on a LobbyShowWeaponCtrl found among
            // children, inactive ones included.
            if (transform.GetComponentInChildren<LobbyShowWeaponCtrl>(true) != null)
            {
                transform.GetComponentInChildren<LobbyShowWeaponCtrl>(true).m_bSoldierUnlock = true;
            }
        }
        else if (state == LockState.Lock.ToString())
        {
            m_matTarget.mainTexture = m_picUnLock;
            m_matTarget.SetColor("_MainColor", m_cLock);
        }

        if (m_goModel != null)
        {
            m_goModel.SetActive(true);
        }
    }

    /// <summary> 根据枚举设置 </summary>
    public void ChangeModelTexture(LockState state)
    {
        if (gameObject.tag == "WeaponShow" || gameObject.tag == "SoldierShow" || gameObject.tag == "WingmanShow" || gameObject.tag == "LobbyWeaponShow")
        {
        }
        else
        {
            return;
        }

        m_enumState = state;

        if (state == LockState.Unlock)
        {
            m_matTarget.mainTexture = m_picUnLock;
            m_matTarget.SetColor("_MainColor", m_cUnLock);
        }
        else if (state == LockState.Lock)
        {
            m_matTarget.mainTexture = m_picUnLock;
            m_matTarget.SetColor("_MainColor", m_cLock);
        }

        if (m_goModel != null)
        {
            m_goModel.SetActive(true);
        }
    }

    public void SetModelAnimatorState(bool isLongWeapon)
    {
        if (gameObject.tag == "SoldierShow")
        {
            // Only objects tagged SoldierShow record the flag; other tags leave it unchanged.
            m_bIsLongWeapon = isLongWeapon;
        }
    }

    /// <summary> 切换武器流光 </summary>
    public void ChangeEffectController(string ctrName)
    {
        if (transform.tag != "WeaponShow")
        {
            Debug.LogError("没有武器流光动效");
            return;
        }

        // Returns early when the current controller already has that name; m_aniWeaponEffect must
        // have been found in Awake.
        if (m_aniWeaponEffect.runtimeAnimatorController.name == ctrName)
        {
            return;
        }
        for (int i = 0; i < m_arCtr.Length; i++)
        {
            // Every entry checked before a match must be assigned. The first match by name is
            // used, and a name with no match leaves the controller unchanged.
            if (m_arCtr[i].name == ctrName)
            {
                m_aniWeaponEffect.runtimeAnimatorController = m_arCtr[i];
                break;
            }
        }
    }
}

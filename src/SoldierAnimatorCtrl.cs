/*
 * On every enable, copies the parent ShowModelCtrl's long-weapon flag into the Animator's
 * IsLongWeapon bool.
 */
using UnityEngine;

public class SoldierAnimatorCtrl : MonoBehaviour
{
    public Animator m_aniSelf;
    void Awake()
    {
        m_aniSelf = GetComponent<Animator>();
    }
    void OnEnable()
    {
        m_aniSelf.SetBool("IsLongWeapon", GetComponentInParent<ShowModelCtrl>().m_bIsLongWeapon);
    }
}

/*
 * Keeps a character from dying in one hit while protection is on. CalcProtectedHp turns a lethal
 * new HP into 1 when HP before the hit was at or below the threshold share of max HP.
 * StartProtected and EndProtected switch protection on and off.
 */
using UnityEngine;

/// <summary>
/// 自带的无敌
/// </summary>
public class PlayerShield : MonoBehaviour
{
    //是否保护效果
    private bool protecteding;

    [Tooltip("保护时候的特效")]
    [SerializeField]
    private ParticleSystem protectedParticle;

    [Tooltip("秒杀保护血量上限阀值")]
    [SerializeField]
    [Range(0,1)]
    private float mThresholdHp = 0.7f;


    // Use this for initialization
    void Start()
    {
        protecteding = false;
    }


    /// <summary>
    /// Example with maxHp 100 and threshold 0.7: oldHp 60 and newHp -20 returns 1, while oldHp 80
    /// returns -20 unchanged.
    /// </summary>
    public float CalcProtectedHp(float oldHp,float newHp,float maxHp)
    {
        //如果已经在保护状态(保护没消失)
        if (protecteding
            && oldHp/maxHp <= mThresholdHp
            && newHp <= 0)
        {
            // Sets 1 rather than the old value, so the character survives with minimal HP.
            newHp = 1;

            if (protectedParticle != null)
            {
                //获得保护的特效  保护生效时候从播放
                protectedParticle.Play();
            }
        }
        return newHp;
    }


    /// <summary>
    /// 开始保护
    /// 保护状态持续时间无限，到下次调用 EndProtected
    /// </summary>
    public void StartProtected()
    {
        protecteding = true;
    }

    /// <summary>
    /// 结束保护
    /// </summary>
    public void EndProtected()
    {
        protecteding = false;
    }


}

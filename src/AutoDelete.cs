/*
 * Removes its game object after a delay, or calls OnDeleteHandler instead when one is set. A
 * duration below float.Epsilon falls back to the first child particle system's duration.
 */
using UnityEngine;

/// <summary>
/// 自动定时删除类
/// </summary>
public class AutoDelete : MonoBehaviour
{
    public float duration;
    public UnityEngine.Events.UnityAction OnDeleteHandler;

    // Use this for initialization
    void Start()
    {
        if (duration < float.Epsilon)
        {
            ParticleSystem p = this.GetComponentInChildren<ParticleSystem>();
            if (p != null)
            {
                duration = p.duration;
            }
        }
        Invoke("destory", duration);
    }
    
    void destory()
    {
        if (OnDeleteHandler != null)
            OnDeleteHandler();
        else
            Destroy(gameObject);
    }
}

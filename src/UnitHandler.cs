using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A unit the Lua side drives: its id, whether it is dead, and the hooks that hand particle hits,
/// missile shots and falls on to the Lua side.
/// </summary>
public class UnitHandler : MonoBehaviour
{
    public int id;
    public bool dead;
    public ParticleCollisionHandler OnParticleCollision;
    public ShootEffectiveHandler OnShootEffective;
    public UnityAction OnDownDead;

    public bool IsDead()
    {
        return dead;
    }

    public void ParticleCollision(GameObject other)
    {
        if (OnParticleCollision != null)
            OnParticleCollision(other);
    }

    public void OnShootEffectiveEvent(GameObject other)
    {
        if (OnShootEffective != null)
            OnShootEffective(other);
    }

    public void DownDead()
    {
        if (OnDownDead != null)
            OnDownDead();
    }
}

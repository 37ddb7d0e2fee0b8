using UnityEngine;

/// <summary>
/// A trap the PitfallManger switches on by id; Clear puts it away so it can be fired again, and
/// Pause/Resume hold its effects while it is out of view.
/// </summary>
public class Pitfall : MonoBehaviour
{
    public void Pause()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Pause();
        }
    }

    public void Resume()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Play();
        }
    }

    public void Clear()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Stop();
        }
        gameObject.SetActive(false);
    }
}

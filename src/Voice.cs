using UnityEngine;

/// <summary>
/// Plays, pauses and resumes the sound of the AudioSource on the same object (called from Lua).
/// </summary>
public class Voice : MonoBehaviour
{
    public void play()
    {
        GetComponent<AudioSource>().Play();
    }

    public void Pause()
    {
        GetComponent<AudioSource>().Pause();
    }

    public void UnPause()
    {
        GetComponent<AudioSource>().UnPause();
    }
}

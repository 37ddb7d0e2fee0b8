// Stand-in for the engine's audio: an AudioSource that keeps its play/pause state (no sound).
namespace UnityEngine
{
    public partial class AudioSource : Behaviour
    {
        bool m_Paused;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; m_Paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; m_Paused = true; } }
        public void UnPause() { if (m_Paused) { isPlaying = true; m_Paused = false; } }
    }
}

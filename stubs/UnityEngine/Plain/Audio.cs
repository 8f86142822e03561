// Stand-in of Unity's AudioSource and AudioListener: they hold their values and make no sound.
// Play sets isPlaying; a clip of known length that does not loop stops by itself once its length has
// passed (in real time).
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] private bool m_Playing;
        [NonSerialized] private float m_StartTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        public bool isPlaying
        {
            get
            {
                if (!m_Playing) return false;
                if (loop || clip == null || clip.length <= 0f) return true;
                return Time.realtimeSinceStartup - m_StartTime < clip.length;
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.realtimeSinceStartup;
        }

        public void Stop() { m_Playing = false; }
    }

    public sealed class AudioListener : Behaviour { }
}

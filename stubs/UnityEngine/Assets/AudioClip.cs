// Stand-in of Unity's AudioClip: a sound's bytes and, for WAV, its length, rate and channels read
// from the header. Nothing is played or decoded.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Reads channels, rate and bit depth from a WAV's fmt chunk and counts frames in its data
    /// chunk; other formats keep zero samples, so length is 0, unlike in Unity.
    /// </summary>
    public enum AudioType
    {
        UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20,
        XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24
    }

    public sealed class AudioClip : Object
    {
        private byte[] m_Data = new byte[0];
        private int m_Samples;
        private int m_Channels = 1;
        private int m_Frequency = 44100;

        private AudioClip() { }

        public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }

        internal static AudioClip FromFile(string name, string extension, byte[] data)
        {
            AudioClip c = new AudioClip();
            c.name = name;
            c.m_Data = data ?? new byte[0];
            c.ReadWavHeader();
            return c;
        }

        private void ReadWavHeader()
        {
            byte[] b = m_Data;
            if (b.Length < 44 || b[0] != 'R' || b[1] != 'I' || b[2] != 'F' || b[3] != 'F') return;
            int i = 12, bits = 16;
            while (i + 8 <= b.Length)
            {
                string id = new string(new[] { (char)b[i], (char)b[i + 1], (char)b[i + 2], (char)b[i + 3] });
                int len = BitConverter.ToInt32(b, i + 4);
                if (id == "fmt " && i + 24 <= b.Length)
                {
                    m_Channels = Math.Max(1, (int)BitConverter.ToInt16(b, i + 10));
                    m_Frequency = BitConverter.ToInt32(b, i + 12);
                    bits = Math.Max(8, (int)BitConverter.ToInt16(b, i + 22));
                }
                else if (id == "data")
                {
                    m_Samples = Math.Min(len, b.Length - i - 8) / (m_Channels * bits / 8);
                    return;
                }
                i += 8 + Math.Max(0, len);
            }
        }
    }
}

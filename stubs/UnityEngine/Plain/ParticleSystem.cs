// Stand-in of Unity's ParticleSystem: a value holder that emits nothing. Its modules (main, emission)
// are views onto the system's own values, as in Unity. Play/Pause act on the children's systems
// too unless told not to; a system that does not loop stops playing once duration and particle
// lifetime have passed in game time.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        /// <summary>
        /// This holds only a constant, whereas Unity's MinMaxCurve can also hold curves and random
        /// ranges between two constants or curves.
        /// </summary>
        public struct MinMaxCurve
        {
            private float m_Constant;

            public MinMaxCurve(float constant) { m_Constant = constant; }

            public float constant { get { return m_Constant; } set { m_Constant = value; } }

            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        /// <summary>
        /// Only maxCount can be read back here; the time and minimum count are stored without
        /// accessors, unlike Unity's Burst, which exposes them.
        /// </summary>
        public struct Burst
        {
            private float m_Time;
            private short m_MinCount;
            private short m_MaxCount;

            public Burst(float time, short count) : this(time, count, count) { }

            public Burst(float time, short minCount, short maxCount)
            {
                m_Time = time;
                m_MinCount = minCount;
                m_MaxCount = maxCount;
            }
            public short maxCount { get { return m_MaxCount; } set { m_MaxCount = value; } }
        }

        public struct MainModule
        {
            private readonly ParticleSystem m_PS;
            internal MainModule(ParticleSystem ps) { m_PS = ps; }
            /// <summary>
            /// The stub only lets loop be written, whereas Unity's MainModule.loop can also be
            /// read.
            /// </summary>
            public bool loop { set { m_PS.m_Loop = value; } }
            public int maxParticles { get { return m_PS.m_MaxParticles; } set { m_PS.m_MaxParticles = value; } }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem m_PS;
            internal EmissionModule(ParticleSystem ps) { m_PS = ps; }
            public MinMaxCurve rateOverTime { get { return m_PS.m_RateOverTime; } set { m_PS.m_RateOverTime = value; } }
            public int burstCount { get { return m_PS.m_Bursts.Length; } }

            public void SetBursts(Burst[] bursts) { SetBursts(bursts, bursts == null ? 0 : bursts.Length); }

            public void SetBursts(Burst[] bursts, int size)
            {
                Burst[] b = new Burst[Math.Max(0, size)];
                if (bursts != null) Array.Copy(bursts, b, Math.Min(size, bursts.Length));
                m_PS.m_Bursts = b;
            }

            /// <summary>Copies the bursts into the array given; returns how many were copied.</summary>
            public int GetBursts(Burst[] bursts)
            {
                int n = Math.Min(bursts.Length, m_PS.m_Bursts.Length);
                Array.Copy(m_PS.m_Bursts, bursts, n);
                return n;
            }
        }

        private float m_Duration = 5f;
        private bool m_Loop = true;
        private MinMaxCurve m_StartDelay = 0f;
        private MinMaxCurve m_StartLifetime = 5f;
        private MinMaxCurve m_StartSpeed = 5f;
        private MinMaxCurve m_StartSize = 1f;
        private float m_SimulationSpeed = 1f;
        private int m_MaxParticles = 1000;
        private MinMaxCurve m_RateOverTime = 10f;
        private Burst[] m_Bursts = new Burst[0];

        [NonSerialized] private bool m_Playing;
        [NonSerialized] private bool m_Paused;
        [NonSerialized] private float m_StartTime;
        [NonSerialized] private float m_PausedTime;
        [NonSerialized] private float m_SimulatedTime;

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused) return false;
                return m_Loop || time < m_Duration + m_StartLifetime.constant;
            }
        }


        /// <summary>Seconds the system has played.</summary>
        public float time
        {
            // For a looping system this keeps growing past duration, whereas Unity's time wraps
            // back to the start on each loop.
            get
            {
                if (!m_Playing) return m_SimulatedTime;
                float t = m_Paused ? m_PausedTime : (Time.time - m_StartTime) * m_SimulationSpeed;
                return m_SimulatedTime + t;
            }
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                if (ps.m_Playing && ps.m_Paused)
                {
                    ps.m_Paused = false;
                    ps.m_StartTime = Time.time - ps.m_PausedTime / Mathf.Max(1e-6f, ps.m_SimulationSpeed);
                }
                else if (!ps.isPlaying)
                {
                    ps.m_Playing = true;
                    ps.m_Paused = false;
                    ps.m_SimulatedTime = 0f;
                    ps.m_StartTime = Time.time;
                }
            }
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                if (!ps.m_Playing || ps.m_Paused) continue;
                ps.m_PausedTime = (Time.time - ps.m_StartTime) * ps.m_SimulationSpeed;
                ps.m_Paused = true;
            }
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }
}

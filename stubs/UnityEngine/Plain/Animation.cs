// Stand-in of Unity's legacy Animation (with AnimationState, AnimationClip, WrapMode) and of the
// Animator (with AnimatorControllerParameter(+Type), AnimatorStateInfo, RuntimeAnimatorController).
// Nothing is animated: they hold their values. A legacy clip plays for its length in game time
// (scaled by the state's speed), so isPlaying turns false once a clip that does not loop has run out.
// Clips have no curves here, so an AnimationClip's length is a plain value.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class AnimationClip : Object
    {
        public AnimationClip() { name = string.Empty; }

        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    [Serializable]
    public sealed class AnimationState
    {
        internal Animation m_Owner;
        [NonSerialized] internal bool m_Playing;
        [NonSerialized] internal float m_StartTime;

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        /// <summary>Seconds into the clip, from game time since Play.</summary>
        public float time
        {
            get { return m_Playing ? (Time.time - m_StartTime) * speed : 0f; }
        }

        internal void Start()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }

        internal bool isRunning
        {
            get
            {
                if (!m_Playing) return false;
                WrapMode w = wrapMode != WrapMode.Default ? wrapMode : (m_Owner != null ? m_Owner.wrapMode : WrapMode.Default);
                if (w == WrapMode.Default && clip != null) w = clip.wrapMode;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                return speed != 0f && time < length;
            }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> m_States = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in m_States) if (s.isRunning) return true;
                return false;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            AnimationState s = State(newName);
            if (s == null)
            {
                s = new AnimationState { name = newName, m_Owner = this };
                m_States.Add(s);
            }
            s.clip = clip;
            if (this.clip == null) this.clip = clip;
        }

        /// <summary>Plays the default clip (clip, under its name).</summary>
        public bool Play() { return clip != null && Play(clip.name); }

        /// <summary>Starts the named clip from its beginning and stops the others; false if there is none.</summary>
        public bool Play(string animation)
        {
            AnimationState s = State(animation);
            if (s == null || s.clip == null) return false;
            foreach (AnimationState o in m_States) if (o != s) o.m_Playing = false;
            s.Start();
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in m_States) s.m_Playing = false;
        }

        public void Stop(string name)
        {
            AnimationState s = State(name);
            if (s != null) s.m_Playing = false;
        }

        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

        private AnimationState State(string name)
        {
            foreach (AnimationState s in m_States)
            {
                if (s.name != name) continue;
                s.m_Owner = this;
                return s;
            }
            return null;
        }
    }

    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; } = string.Empty;
        public int nameHash { get { return Animator.StringToHash(name); } }
        public AnimatorControllerParameterType type { get; set; } = AnimatorControllerParameterType.Float;
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }

        public override bool Equals(object o)
        {
            AnimatorControllerParameter p = o as AnimatorControllerParameter;
            return p != null && name == p.name && type == p.type && defaultFloat == p.defaultFloat
                && defaultInt == p.defaultInt && defaultBool == p.defaultBool;
        }

        public override int GetHashCode() { return (name ?? "").GetHashCode(); }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal int m_Name;
        internal int m_Path;
        internal float m_NormalizedTime;
        internal float m_Length;

        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == m_Name || h == m_Path;
        }
    }

    /// <summary>
    /// Holds the state last played per layer with its normalized time, layer weights and speed. Update(dt) moves the played states
    /// on (a state lasts one second here). Without a controller it has no layers.
    /// </summary>
    public class Animator : Behaviour
    {
        sealed class Played
        {
            public int hash;
            public string name;
            public float normalizedTime;
        }

        private Dictionary<int, Played> m_Layers = new Dictionary<int, Played>();
        private Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>The base layer and every layer given a weight, once there is a controller.</summary>
        public int layerCount
        {
            get
            {
                if (runtimeAnimatorController == null) return 0;
                int n = 1;
                foreach (int l in m_LayerWeights.Keys) n = Math.Max(n, l + 1);
                return n;
            }
        }

        /// <summary>A stable hash of the name (Unity's differs; only equality matters).</summary>
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name ?? "") h = (h ^ c) * 16777619;
            return (int)h;
        }

        public string GetLayerName(int layerIndex) { return layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex; }

        public float GetLayerWeight(int layerIndex) { float w; return m_LayerWeights.TryGetValue(layerIndex, out w) ? w : (layerIndex == 0 ? 1f : 0f); }

        public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), stateName, layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, null, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Play(stateNameHash, null, layer, normalizedTime); }

        /// <summary>Plays the state on the layer (-1: the base layer), from normalizedTime (-inf: from 0, or on where it already plays).</summary>
        private void Play(int hash, string name, int layer, float normalizedTime)
        {
            int l = layer < 0 ? 0 : layer;
            Played p;
            if (!m_Layers.TryGetValue(l, out p) || p.hash != hash)
            {
                p = new Played { hash = hash, name = name };
                m_Layers[l] = p;
            }
            if (!float.IsNegativeInfinity(normalizedTime)) p.normalizedTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            Played p;
            if (m_Layers.TryGetValue(layerIndex, out p))
            {
                info.m_Name = p.hash;
                info.m_Path = p.name != null ? StringToHash(GetLayerName(layerIndex) + "." + p.name) : p.hash;
                info.m_NormalizedTime = p.normalizedTime;
                info.m_Length = 1f;
            }
            return info;
        }

        /// <summary>Moves every played state on by deltaTime times speed.</summary>
        public void Update(float deltaTime)
        {
            foreach (Played p in m_Layers.Values) p.normalizedTime += deltaTime * speed;
        }
    }
}

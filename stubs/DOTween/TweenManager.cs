// Stand-in of DOTween's tween manager and its hidden updater: every live tween, advanced each frame by a
// MonoBehaviour on a DontDestroyOnLoad GameObject made on first use (and made again once the host has
// destroyed it; the tweens of the destroyed world are dropped then).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent updater;

        /// <summary>Drops the tweens of a world the host has torn down (the updater is gone).</summary>
        internal static void CheckWorld()
        {
            if ((object)updater != null && updater == null)
            {
                updater = null;
                foreach (Tween t in tweens)
                {
                    t.active = false;
                    t.isPlaying = false;
                }
                tweens.Clear();
            }
        }

        static void EnsureUpdater()
        {
            if (updater != null) return;
            var go = new GameObject("[DOTween]");
            Object.DontDestroyOnLoad(go);
            updater = go.AddComponent<DOTweenComponent>();
        }

        internal static void Add(Tween t, bool play)
        {
            CheckWorld();
            EnsureUpdater();
            t.isPlaying = play;
            tweens.Add(t);
        }

        internal static void Update(UpdateType type, float deltaTime, float unscaledDeltaTime)
        {
            if (tweens.Count == 0) return;
            Tween[] now = tweens.ToArray();
            foreach (Tween t in now)
            {
                if (!t.active || t.isSequenced || t.updateType != type) continue;
                if (!CheckLink(t)) continue;
                if (!t.isPlaying) continue;
                float dt = (t.isIndependentUpdate ? unscaledDeltaTime : deltaTime) * t.timeScale * DOTween.timeScale;
                t.Advance(dt);
            }
            tweens.RemoveAll(t => !t.active || t.isSequenced);
        }

        // Applies SetLink: false when the tween was killed.
        static bool CheckLink(Tween t)
        {
            if ((object)t.linkTarget == null) return true;
            if (t.linkTarget == null)
            {
                t.DoKill();
                return false;
            }
            bool act = t.linkTarget.activeInHierarchy;
            if (act == t.linkWasActive) return true;
            t.linkWasActive = act;
            if (!act)
            {
                switch (t.linkBehaviour)
                {
                    case LinkBehaviour.PauseOnDisable:
                    case LinkBehaviour.PauseOnDisablePlayOnEnable:
                    case LinkBehaviour.PauseOnDisableRestartOnEnable:
                        t.DoPause();
                        break;
                    case LinkBehaviour.KillOnDisable:
                        t.DoKill();
                        return false;
                    case LinkBehaviour.CompleteOnDisable:
                        t.Complete();
                        break;
                    case LinkBehaviour.CompleteAndKillOnDisable:
                        t.Complete();
                        t.DoKill();
                        return false;
                    case LinkBehaviour.RewindOnDisable:
                        t.DoRewind(true, false);
                        break;
                    case LinkBehaviour.RewindAndKillOnDisable:
                        t.DoRewind(true, false);
                        t.DoKill();
                        return false;
                }
            }
            else
            {
                switch (t.linkBehaviour)
                {
                    case LinkBehaviour.PauseOnDisablePlayOnEnable:
                    case LinkBehaviour.PlayOnEnable:
                        t.DoPlay();
                        break;
                    case LinkBehaviour.PauseOnDisableRestartOnEnable:
                    case LinkBehaviour.RestartOnEnable:
                        t.Restart();
                        break;
                }
            }
            return t.active;
        }

        /// <summary>Root tweens (not inside a Sequence) that are alive.</summary>
        internal static List<Tween> Live()
        {
            CheckWorld();
            var list = new List<Tween>();
            foreach (Tween t in tweens)
            {
                if (t.active && !t.isSequenced) list.Add(t);
            }
            return list;
        }

        internal static bool Matches(Tween t, object targetOrId)
        {
            if (targetOrId == null) return false;
            return Equals(targetOrId, t.id) || Equals(targetOrId, t.target);
        }
    }

    /// <summary>The hidden component that advances the tweens in the frame loop.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// Only UpdateType.Normal tweens (here) and Late tweens (below) are advanced. This stub has
        /// no FixedUpdate, so a tween set to UpdateType.Fixed never moves. In DOTween, the
        /// component also runs Fixed tweens from FixedUpdate.
        /// </summary>
        void Update()
        {
            TweenManager.Update(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
        }

        void LateUpdate()
        {
            TweenManager.Update(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}

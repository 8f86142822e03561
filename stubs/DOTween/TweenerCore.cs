// Stand-in of DOTween's TweenerCore<T1,T2,TPlugOptions> (DG.Tweening.Core): a tweener that reads its
// value through a getter, writes it through a setter, and leaves the interpolation to a plugin chosen by
// the value types (see Plugins.cs).
using System;
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue;
        public T2 endValue;
        public T2 changeValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;

        internal ABSTweenPlugin<T1, T2, TPlugOptions> tweenPlugin;
        internal bool hasManuallySetStartValue;
        bool relativeApplied;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            ABSTweenPlugin<T1, T2, TPlugOptions> plugin)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration < 0 ? 0 : duration;
            tweenPlugin = plugin;
            plugin.Init(this);
        }

        internal override bool Startup()
        {
            if (getter == null || setter == null) return false;
            if (!hasManuallySetStartValue) startValue = tweenPlugin.ConvertToStartValue(this, getter());
            if (isRelative && !relativeApplied)
            {
                relativeApplied = true;
                tweenPlugin.SetRelativeEndValue(this);
            }
            tweenPlugin.SetChangeValue(this);
            startupDone = true;
            return true;
        }

        internal override void Render(int prevLoop, float prevPosition, int loop, float position, UpdateMode mode)
        {
            float eased = EasedAt(loop, position);
            int incremental = loopType == LoopType.Incremental ? loop : 0;
            tweenPlugin.Apply(this, eased, incremental);
        }

        internal override void OnKilled()
        {
        }

        internal override void SetFrom(bool relative)
        {
            if (getter == null) return;
            T2 current = tweenPlugin.ConvertToStartValue(this, getter());
            if (relative)
            {
                startValue = current;
                tweenPlugin.SetRelativeEndValue(this);
                startValue = endValue;
            }
            else
            {
                startValue = endValue;
            }
            endValue = current;
            hasManuallySetStartValue = true;
            isRelative = false;
            relativeApplied = true;
            isFrom = true;
            tweenPlugin.SetChangeValue(this);
            startupDone = true;
            // The target jumps to the "from" value at once.
            tweenPlugin.Apply(this, 0, 0);
        }

        /// <summary>
        /// DOTween refuses to change the start or end value of a tween nested in a Sequence and
        /// logs an error instead. This stub has no such check, here or in ChangeEndValue, so such a
        /// tween takes the new value.
        /// </summary>
        public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
        {
            if (!active) return this;
            if (!(newStartValue is T2))
            {
                Debug.LogWarning("DOTween: ChangeStartValue with a value of the wrong type");
                return this;
            }
            startValue = (T2)newStartValue;
            hasManuallySetStartValue = true;
            if (newDuration > 0) duration = newDuration;
            if (startupDone)
            {
                tweenPlugin.SetChangeValue(this);
                if (fullPosition > 0 || isComplete) DoRewind(false, true);
                else DoGoto(0, UpdateMode.Silent);
            }
            return this;
        }

        public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
        {
            if (!active) return this;
            if (!(newEndValue is T2))
            {
                Debug.LogWarning("DOTween: ChangeEndValue with a value of the wrong type");
                return this;
            }
            endValue = (T2)newEndValue;
            relativeApplied = !isRelative;
            if (newDuration > 0) duration = newDuration;
            if (startupDone)
            {
                if (snapStartValue) startValue = tweenPlugin.ConvertToStartValue(this, getter());
                if (isRelative)
                {
                    relativeApplied = true;
                    tweenPlugin.SetRelativeEndValue(this);
                }
                tweenPlugin.SetChangeValue(this);
            }
            return this;
        }
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the NGUI-style tweeners for uGUI. After delay, each Update moves tweenFactor towards 1
/// (or back towards 0 in reverse) by deltaTime / duration and hands the eased factor to OnUpdate.
/// A Once tween then samples its end, turns itself off and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    //有值时代替method
    public AnimationCurve animationCurve = null;
    public bool ignoreTimeScale = true;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float _factor = 0f;
    private int _direction = 1;
    private bool _begun = false;
    private float _beginTime = 0f;

    /// <summary>
    /// The delay counts from the first update after a play or reset, in scaled or unscaled time as
    /// ignoreTimeScale says. A duration of 0 or less finishes on that first update.
    /// </summary>
    protected virtual void Update()
    {
        float now = ignoreTimeScale ? Time.unscaledTime : Time.time;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!_begun)
        {
            _begun = true;
            _beginTime = now + delay;
            dt = 0f;
        }
        if (now < _beginTime)
        {
            return;
        }

        if (duration <= 0f)
        {
            _factor = _direction > 0 ? 2f : -1f;
        }
        else
        {
            _factor += _direction * dt / duration;
        }

        if (style == Style.Loop)
        {
            if (_factor > 1f) _factor -= Mathf.Floor(_factor);
            if (_factor < 0f) _factor += Mathf.Ceil(-_factor);
        }
        else if (style == Style.PingPong)
        {
            if (_factor > 1f)
            {
                _factor = 2f - _factor;
                _direction = -1;
            }
            else if (_factor < 0f)
            {
                _factor = -_factor;
                _direction = 1;
            }
            _factor = Mathf.Clamp01(_factor);
        }

        if (style == Style.Once && (_factor >= 1f && _direction > 0 || _factor <= 0f && _direction < 0))
        {
            _factor = Mathf.Clamp01(_factor);
            Sample(_factor, true);
            enabled = false;
            // A copy runs, so a callback may change onFinished or start this tween again.
            EventDelegate.Execute(new List<EventDelegate>(onFinished));
        }
        else
        {
            Sample(_factor, false);
        }
    }

    protected virtual void OnDisable()
    {
        _begun = false;
    }

    /// <summary>
    /// Applies the value at factor (clamped to 0-1) through the easing method or animationCurve.
    /// </summary>
    public void Sample(float factor, bool isFinished)
    {
        float t = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
                t = 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
                break;
            case Method.EaseOut:
                t = Mathf.Sin(t * Mathf.PI * 0.5f);
                break;
            case Method.EaseInOut:
                t = 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI);
                break;
            case Method.BounceIn:
                t = 1f - bounce(1f - t);
                break;
            case Method.BounceOut:
                t = bounce(t);
                break;
        }
        if (animationCurve != null)
        {
            t = animationCurve.Evaluate(t);
        }
        OnUpdate(t, isFinished);
    }

    /// <summary>
    /// Falls onto 1 in three shrinking bounces: the first arc reaches 1 at 0.4, the others rise to
    /// 0.75 and 0.94 again.
    /// </summary>
    private static float bounce(float t)
    {
        if (t < 0.4f)
        {
            return t * t / 0.16f;
        }
        if (t < 0.8f)
        {
            float d = (t - 0.6f) / 0.2f;
            return 1f - 0.25f * (1f - d * d);
        }
        float e = (t - 0.9f) / 0.1f;
        return 1f - 0.0625f * (1f - e * e);
    }

    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>
    /// Turns the tweener on and plays from the current factor in the given direction.
    /// </summary>
    public void Play(bool forward)
    {
        _direction = forward ? 1 : -1;
        enabled = true;
        Update();
    }

    /// <summary>
    /// Puts the factor back at the start of the current direction and applies it; the delay starts
    /// again with the next update.
    /// </summary>
    public void ResetToBeginning()
    {
        _begun = false;
        _factor = _direction < 0 ? 1f : 0f;
        Sample(_factor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// Reuses the T on go or adds one, set to play once forward over duration from factor 0.
    /// </summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        SandyDebug.Assert(comp != null, "UITweener Begin add component fail " + typeof(T).Name);
        comp._begun = false;
        comp._factor = 0f;
        comp._direction = 1;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.animationCurve = null;
        comp.enabled = true;
        return comp;
    }

    public virtual void SetStartToCurrentValue() { }

    public virtual void SetEndToCurrentValue() { }

    public virtual void SetCurrentValueToEnd() { }
}

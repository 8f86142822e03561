/*
 * Tweens the local scale with a straight lerp between from and to on the factor UITweener hands
 * in; Begin reuses or adds the component and starts it from the current scale.
 */
using UnityEngine;

/// <summary>
/// Tweens the local scale.
/// </summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    private Transform mTrans;
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public Vector3 value { get { return cachedTransform.localScale; } set { cachedTransform.localScale = value; } }

    /// <summary>
    /// The factor is already eased; from (1,1,1) to (2,2,2) at 0.5 gives (1.5,1.5,1.5).
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    /// <summary>
    /// Starts from the current scale. A zero or negative duration applies scale at once.
    /// </summary>
    static public TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;

        if (duration <= 0f)
        {
            // Applies scale at once; with the component disabled, Update never runs, so onFinished
            // is not called.
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
    public override void SetCurrentValueToEnd() { value = to; }
}

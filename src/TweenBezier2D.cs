using UnityEngine;

/// <summary>
/// Moves the local position along a quadratic curve from fromPos through the pull of ctrlPos to
/// toPos, in x and y; z is left as it is.
/// </summary>
public class TweenBezier2D : UITweener
{
    public Vector2 fromPos;
    public Vector2 ctrlPos;
    public Vector2 toPos;

    private Transform mTrans;
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    /// <summary>
    /// (1-t)^2 * from + 2t(1-t) * ctrl + t^2 * to; e.g. from (0,0), ctrl (50,100), to (100,0) at t
    /// 0.5 gives (50,50).
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished)
    {
        float u = 1f - factor;
        Vector2 p = fromPos * (u * u) + ctrlPos * (2f * u * factor) + toPos * (factor * factor);
        Vector3 pos = cachedTransform.localPosition;
        pos.x = p.x;
        pos.y = p.y;
        cachedTransform.localPosition = pos;
    }

    public override void SetStartToCurrentValue() { fromPos = cachedTransform.localPosition; }
    public override void SetEndToCurrentValue() { toPos = cachedTransform.localPosition; }
    public override void SetCurrentValueToEnd() { OnUpdate(1f, true); }
}

using UnityEngine;

/// <summary>
/// Tweens position, rotation and scale from one transform to another. With from null, the tween
/// starts from where the object stood when it began.
/// </summary>
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    private Transform mTrans;
    private bool mCachedStart = false;
    private Vector3 mPos;
    private Quaternion mRot;
    private Vector3 mScale;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null)
        {
            return;
        }
        if (from == null && !mCachedStart)
        {
            mCachedStart = true;
            mPos = cachedTransform.position;
            mRot = cachedTransform.rotation;
            mScale = cachedTransform.localScale;
        }
        Vector3 fp = from != null ? from.position : mPos;
        Quaternion fr = from != null ? from.rotation : mRot;
        Vector3 fs = from != null ? from.localScale : mScale;

        cachedTransform.position = fp * (1f - factor) + to.position * factor;
        cachedTransform.rotation = Quaternion.Slerp(fr, to.rotation, factor);
        cachedTransform.localScale = fs * (1f - factor) + to.localScale * factor;
    }

    static public TweenTransform Begin(GameObject go, float duration, Transform to)
    {
        return Begin(go, duration, null, to);
    }

    /// <summary>
    /// A zero or negative duration applies the end state at once.
    /// </summary>
    static public TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = UITweener.Begin<TweenTransform>(go, duration);
        comp.mCachedStart = false;
        comp.from = from;
        comp.to = to;

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

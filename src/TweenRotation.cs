using UnityEngine;

/// <summary>
/// Tweens the local rotation between two sets of euler angles. By default each angle is lerped on
/// its own, so from 0 to 359 on z turns almost a whole circle; with quaternionLerp the shortest
/// turn between the two rotations is taken instead.
/// </summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool quaternionLerp = false;

    private Transform mTrans;
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public Quaternion value { get { return cachedTransform.localRotation; } set { cachedTransform.localRotation = value; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (quaternionLerp)
        {
            value = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor);
        }
        else
        {
            value = Quaternion.Euler(new Vector3(
                Mathf.Lerp(from.x, to.x, factor),
                Mathf.Lerp(from.y, to.y, factor),
                Mathf.Lerp(from.z, to.z, factor)));
        }
    }

    /// <summary>
    /// Starts from the current rotation. A zero or negative duration applies rot at once.
    /// </summary>
    static public TweenRotation Begin(GameObject go, float duration, Quaternion rot, bool quaternionLerp = false)
    {
        TweenRotation comp = UITweener.Begin<TweenRotation>(go, duration);
        comp.quaternionLerp = quaternionLerp;
        comp.from = comp.value.eulerAngles;
        comp.to = rot.eulerAngles;

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value.eulerAngles; }
    public override void SetEndToCurrentValue() { to = value.eulerAngles; }
    public override void SetCurrentValueToEnd() { value = Quaternion.Euler(to); }
}

using UnityEngine;

/// <summary>
/// Tweens the anchored position (anchoredPosition3D) of a RectTransform, so from and to are
/// relative to the anchors, as the falling flowers use them.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class TweenRectTransform : UITweener
{
    public Vector3 from;
    public Vector3 to;

    private RectTransform mRectTransform;
    public RectTransform cachedRectTransform { get { if (mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

    public Vector3 value
    {
        get { return cachedRectTransform.anchoredPosition3D; }
        set { cachedRectTransform.anchoredPosition3D = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
    public override void SetCurrentValueToEnd() { value = to; }
}

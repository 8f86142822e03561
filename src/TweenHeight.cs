using UnityEngine;

/// <summary>
/// Tweens the rendered height (rect.height) of a RectTransform; the counterpart of TweenWidth.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class TweenHeight : UITweener
{
    public int from = 100;
    public int to = 100;

    private RectTransform mRectTransform;
    public RectTransform cachedRectTransform { get { if (mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

    public int value
    {
        // Like TweenWidth, this reads the rendered rect height and the setter writes the rendered
        // height through the current anchors, so the two agree when the anchors stretch.
        get { return (int)cachedRectTransform.rect.size.y; }
        set
        {
            cachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, value);
        }
    }

    /// <summary>
    /// The height is rounded to the nearest int.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.RoundToInt(from * (1 - factor) + to * factor); }

    static public TweenHeight Begin(GameObject go, float duration, int height)
    {
        TweenHeight comp = UITweener.Begin<TweenHeight>(go, duration);
        RectTransform rt = go.GetComponent<RectTransform>();
        SandyDebug.Assert(rt != null, "TweenHeight Begin panel RectTransform is null!!!");

        comp.from = (int)rt.rect.size.y;
        comp.to = height;

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
    public override void SetCurrentValueToEnd() { value = to; }
}

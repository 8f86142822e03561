/*
 * Tweens the horizontal size of a RectTransform between two integer widths, reading and writing
 * width through the rendered rect.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class TweenWidth : UITweener
{
    public int from = 100;
    public int to = 100;

    private RectTransform mRectTransform;
    public RectTransform cachedRectTransform { get { if (mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

    public int value
    {
        // This reads the rendered rect width, and the setter writes the rendered width through the
        // current anchors, so the two agree when the anchors stretch.
        get { return (int)cachedRectTransform.rect.size.x; }
        set
        {
            cachedRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value);
        }
    }

    /// <summary>
    /// Interpolates without clamping and rounds: from 100 to 200 at factor 0.333 gives 133, and a
    /// factor outside 0..1 extrapolates.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.RoundToInt((from * (1 - factor) + to * factor)); }

    static public TweenWidth Begin(GameObject go, float duration, int width)
    {
        TweenWidth comp = UITweener.Begin<TweenWidth>(go, duration);
        // The start width is read from go's own RectTransform at call time, so Begin always tweens
        // from the present size; the assert reports a missing component.
        RectTransform rt = go.GetComponent<RectTransform>();
        SandyDebug.Assert(rt != null, "TweenWidth Begin panel RectTransform is null!!!");

        comp.from = (int)rt.rect.size.x;
        comp.to = width;

        // A non-positive duration jumps straight to the target width and disables the tween.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    [ContextMenu("Set 'From' to current value")]
    public override void SetStartToCurrentValue() { from = value; }

    [ContextMenu("Set 'To' to current value")]
    public override void SetEndToCurrentValue() { to = value; }

    [ContextMenu("Assume value of 'From'")]
    void SetCurrentValueToStart() { value = from; }

    [ContextMenu("Assume value of 'To'")]
    public override void SetCurrentValueToEnd() { value = to; }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tweens alpha. A SandyPanel on the object takes the value for all its child graphics; without
/// one, the object's own Graphic colour alpha is set.
/// </summary>
public class TweenAlpha : UITweener
{
    [Range(0f, 1f)] public float from = 1f;
    [Range(0f, 1f)] public float to = 1f;

    //当前值
    public float _value = 1f;

    bool mCached = false;
    SandyPanel mPanel;
    Graphic mGraphic;

    void Cache()
    {
        mCached = true;
        mPanel = GetComponent<SandyPanel>();
        if (mPanel == null)
        {
            mGraphic = GetComponent<Graphic>();
        }
    }

    public float value
    {
        get
        {
            return _value;
        }
        set
        {
            if (!mCached) Cache();
            _value = value;
            if (mPanel != null)
            {
                mPanel.alpha = value;
            }
            else if (mGraphic != null)
            {
                Color c = mGraphic.color;
                c.a = value;
                mGraphic.color = c;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    /// <summary>
    /// Starts from the last value set. A zero or negative duration applies alpha at once.
    /// </summary>
    static public TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;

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

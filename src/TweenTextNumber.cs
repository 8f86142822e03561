/*
 * Tweens an integer displayed in a UI Text on the same object, appending endStr to each number
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenTextNumber : UITweener
{
    private int _from;
    public int to = 100;
    public string endStr = string.Empty;
    bool mCached = false;
    int mNumber = 0;
    Text mText;

    /// <summary>
    /// Setting from also sets the current number, so value reads the start before the tween
    /// updates.
    /// </summary>
    public int from
    {
        get
        {
            return _from;
        }
        set
        {
            _from = value;
            mNumber = value;
        }
    }

    public int value
    {
        get
        {
            if (!mCached) Cache();
            return mNumber;
        }
        set
        {
            if (!mCached) Cache();
            mNumber = value;

            if (mText != null)
                mText.text = value.ToString() + endStr;
        }
    }

    void Cache()
    {
        mCached = true;
        mText = GetComponent<Text>();
    }

    /// <summary>
    /// Mathf.Lerp clamps factor to 0..1 and the cast truncates: from 0 to 100 at factor 0.255 shows
    /// 25.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { value = (int)Mathf.Lerp(from, to, factor); }

    /// <summary>
    /// Tween the value.
    /// </summary>

    static public TweenTextNumber Begin(GameObject go, float duration, int number)
    {
        // Starting from the current value lets a new Begin continue from the number last shown; a
        // non-positive duration samples the end at once and disables the tween.
        TweenTextNumber comp = UITweener.Begin<TweenTextNumber>(go, duration);
        comp.from = comp.value;
        comp.to = number;

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    public override void SetStartToCurrentValue() { from = value; }
    public override void SetEndToCurrentValue() { to = value; }
}

using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Typewriter: writes textStr into the target's Text one character after another over duration,
/// starting from an empty text. With richText, tags such as color are kept whole.
/// </summary>
public class SandyDOTweenText : SandyDOTweenBase
{
    public int offsetX;
    public int offsetY;
    public Vector3 cacheCompPos = Vector3.zero;
    public bool worldSpace;
    public string textStr = string.Empty;
    public bool richText = true;

    public SandyDOTweenText(GameObject ob, float _duration) : base(ob, _duration)
    {
    }

    protected override Tween InitDOTween()
    {
        Text text = target.GetComponent<Text>();
        SandyDebug.Assert(text != null, "SandyDOTweenText target has no Text");
        cacheCompPos = target.transform.localPosition;
        doTween.animationType = DOTweenAnimationType.Text;
        doTween.targetType = TargetType.Text;
        doTween.target = text;
        doTween.IsUseFrom = true;
        doTween.fromValueString = string.Empty;
        doTween.endValueString = textStr;
        // optionalBool0 is the rich-text switch of a Text tween.
        doTween.optionalBool0 = richText;
        doTween.optionalScrambleMode = ScrambleMode.None;
        return base.InitDOTween();
    }
}

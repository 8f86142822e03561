using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

/// <summary>
/// Shakes the target's position, rotation or scale through its DOTweenAnimation. toPos is the
/// strength on each axis (plus offsetX/offsetY); vibrato and randomness shape the shake, which
/// fades out as it ends.
/// With fromAnchor a position shake moves the anchored position.
/// </summary>
public class SandyDOTweenShake : SandyDOTweenBase
{
    public enum ShakeType
    {
        Position,
        Rotation,
        Scale,
    }

    public ShakeType shakeType = ShakeType.Position;
    public int offsetX;
    public int offsetY;
    /// <summary>
    /// The value that the shake moves around, taken when the last tween was built.
    /// </summary>
    public Vector3 cacheCompPos = Vector3.zero;
    public int vibrato = 10;
    public float randomness = 90f;
    public bool fadeOut = true;

    public SandyDOTweenShake(GameObject ob, float _duration) : base(ob, _duration)
    {
    }

    protected override Tween InitDOTween()
    {
        Vector3 strength = toPos;
        strength.x += offsetX;
        strength.y += offsetY;
        doTween.targetType = TargetType.Transform;
        doTween.target = target.transform;
        if (shakeType == ShakeType.Rotation)
        {
            cacheCompPos = target.transform.localEulerAngles;
            doTween.animationType = DOTweenAnimationType.ShakeRotation;
        }
        else if (shakeType == ShakeType.Scale)
        {
            cacheCompPos = target.transform.localScale;
            doTween.animationType = DOTweenAnimationType.ShakeScale;
        }
        else
        {
            doTween.animationType = DOTweenAnimationType.ShakePosition;
            RectTransform rt = target.GetComponent<RectTransform>();
            if (fromAnchor && rt != null)
            {
                cacheCompPos = rt.anchoredPosition3D;
                doTween.targetType = TargetType.RectTransform;
                doTween.target = rt;
            }
            else
            {
                cacheCompPos = target.transform.localPosition;
            }
        }
        doTween.IsUseFrom = false;
        doTween.endValueV3 = strength;
        doTween.optionalInt0 = vibrato;
        doTween.optionalFloat0 = randomness;
        // No snapping to whole units. The DOTweenAnimation shake always fades out, so fadeOut is
        // only kept for the Lua side.
        doTween.optionalBool0 = false;
        return base.InitDOTween();
    }
}

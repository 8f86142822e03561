using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

/// <summary>
/// Scales the target from fromPos to toPos through its DOTweenAnimation; offsetX/offsetY are added
/// to the end scale's x and y.
/// </summary>
public class SandyDOTweenScale : SandyDOTweenBase
{
    public int offsetX;
    public int offsetY;
    /// <summary>
    /// The target's local scale when the last tween was built.
    /// </summary>
    public Vector3 cacheCompPos = Vector3.zero;
    public bool worldSpace;

    public SandyDOTweenScale(GameObject ob, float _duration) : base(ob, _duration)
    {
    }

    protected override Tween InitDOTween()
    {
        Vector3 endScale = toPos;
        endScale.x += offsetX;
        endScale.y += offsetY;
        cacheCompPos = target.transform.localScale;
        doTween.animationType = DOTweenAnimationType.Scale;
        doTween.targetType = TargetType.Transform;
        doTween.target = target.transform;
        doTween.IsUseFrom = true;
        doTween.fromVect3 = fromPos;
        doTween.endValueV3 = endScale;
        // Per-axis scale, not one uniform value.
        doTween.optionalBool0 = false;
        return base.InitDOTween();
    }
}

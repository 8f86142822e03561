using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

/// <summary>
/// Moves the target from fromPos to toPos through its DOTweenAnimation. The end is shifted by
/// offsetX/offsetY. fromAnchor moves the RectTransform's anchored position, worldSpace the world
/// position, and otherwise the local position is moved.
/// </summary>
public class SandyDOTweenMove : SandyDOTweenBase
{
    public int offsetX;
    public int offsetY;
    /// <summary>
    /// Where the target stood when the last tween was built, in the space the tween moves in.
    /// </summary>
    public Vector3 cacheCompPos = Vector3.zero;
    public bool worldSpace;

    public SandyDOTweenMove(GameObject ob, float _duration) : base(ob, _duration)
    {
    }

    protected override Tween InitDOTween()
    {
        Vector3 endPos = toPos;
        endPos.x += offsetX;
        endPos.y += offsetY;
        if (fromAnchor)
        {
            RectTransform rt = target.GetComponent<RectTransform>();
            cacheCompPos = rt != null ? rt.anchoredPosition3D : target.transform.localPosition;
            doTween.animationType = DOTweenAnimationType.Move;
            doTween.targetType = TargetType.RectTransform;
            doTween.target = rt;
        }
        else
        {
            cacheCompPos = worldSpace ? target.transform.position : target.transform.localPosition;
            doTween.animationType = worldSpace ? DOTweenAnimationType.Move : DOTweenAnimationType.LocalMove;
            doTween.targetType = TargetType.Transform;
            doTween.target = target.transform;
        }
        // The tween always starts from fromPos, not from where the target stands.
        doTween.IsUseFrom = true;
        doTween.fromVect3 = fromPos;
        doTween.endValueV3 = endPos;
        // No snapping to whole units.
        doTween.optionalBool0 = false;
        return base.InitDOTween();
    }
}

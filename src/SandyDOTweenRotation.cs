/*
 * Builds a DOTween rotation of a GameObject toward endPosVector3, in world or local space, and
 * stores it in the inherited tween field so it can be played alone or appended to a queue.
 */
using DG.Tweening;
using UnityEngine;

public class SandyDOTweenRotation : SandyDOTweenBase
{
    // ---------------------------fields-------------------------------
    public Vector3 cacheCompPos = Vector3.zero;
    public bool worldSpace;
    public RotateMode optionalRotationMode = RotateMode.Fast;


    // ---------------------------constructor-------------------------------
    public SandyDOTweenRotation(GameObject go, float endVal) : base(go, endVal) {}
    

    // ---------------------------public-------------------------------

    public void setUnscaledTime()
    {
        unscaledTime = true;
    }

    public override void play()
    {
        GetTween();
        base.play();
    }

    public override Tween GetTween()
    {
        // SetAs first copies the settings of the previously stored tween, so the explicit ease,
        // link and relative settings that follow override the copied values. When worldSpace is
        // false the local-rotation call is used instead of the world one.
        var rotationTween = (worldSpace ? go.transform.DORotate(endPosVector3, duration, optionalRotationMode) : go.transform.DOLocalRotate(endPosVector3, duration, optionalRotationMode)).SetAs(tween).SetEase(optionalEase).SetLink(go, linkBehaviour).SetRelative(relative);
        if (worldSpace == false)
            rotationTween.SetOptions(worldSpace);
        rotationTween.SetLoops(loopNum).OnComplete(OnCompleteHandler);
        // Stored so play can run it and a queue can append it.
        tween = rotationTween;
      return tween;
    }

}

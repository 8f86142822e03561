using DG.Tweening;
using UnityEngine;

/// <summary>
/// Moves the target along the cubic Bézier curve p0 (start), p1 and p2 (controls), p3 (end),
/// cut into pointNum straight pieces that an inner SandyDOTweenPath runs through.
/// </summary>
public class SandyDOTweenBezier2D : SandyDOTweenBase
{
    public Vector3 p0;
    public Vector3 p1;
    public Vector3 p2;
    public Vector3 p3;
    public int pointNum = 20;
    public SandyDOTweenPath doTweenPath;

    public SandyDOTweenBezier2D(GameObject ob, float _duration) : base(ob, _duration)
    {
        if (ob == null)
        {
            return;
        }
        doTweenPath = new SandyDOTweenPath(ob, _duration);
        doTweenPath.pathType = PathType.Linear;
        doTweenPath.onFinish = onFinishHandle;
    }

    /// <summary>
    /// Copies the curve, duration and easing into the inner path.
    /// </summary>
    private void resetPath()
    {
        doTweenPath.waypoints = BezierUtils.GetBeizerList(p0, p1, p2, p3, pointNum);
        doTweenPath.duration = duration;
        doTweenPath.easeType = easeType;
        doTweenPath.loopNum = loopNum;
        doTweenPath.autoKill = autoKill;
    }

    public override Tween GetTween()
    {
        resetPath();
        doTweenPath.stop();
        return doTweenPath.GetTween();
    }

    public override void play()
    {
        isRunningBool = true;
        reverseBool = false;
        resetPath();
        doTweenPath.play();
    }

    public override void stop()
    {
        isRunningBool = false;
        if (doTweenPath != null)
        {
            doTweenPath.stop();
        }
    }

    public override void pause()
    {
        if (doTweenPath != null)
        {
            doTweenPath.pause();
        }
    }

    public override void resume()
    {
        if (doTweenPath != null)
        {
            doTweenPath.resume();
        }
    }

    public override void Dispose()
    {
        if (doTweenPath != null)
        {
            doTweenPath.Dispose();
        }
        base.Dispose();
    }
}

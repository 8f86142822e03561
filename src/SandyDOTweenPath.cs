using System;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine;

/// <summary>
/// Moves the target along waypoints with a DOTween path tween, set up like a DOTweenPath
/// component: path type, mode and resolution, closed or open, and where the target looks while it
/// moves (orientType with lookAhead, lookAtPosition or lookAtTransform). onFinish runs when the
/// path ends, before onCompleteEvent.
/// </summary>
public class SandyDOTweenPath : SandyDOTweenBase
{
    public OrientType orientType = OrientType.None;
    public Color pathColor = new Color(1f, 1f, 1f, 0.5f);
    public PathMode pathMode = PathMode.Full3D;
    public int pathResolution = 10;
    public PathType pathType = PathType.CatmullRom;
    public float delay;
    /// <summary>
    /// Kept for the Lua side; the target's facing follows orientType only.
    /// </summary>
    public bool assignForwardAndUp;
    public float lookAhead = 0.01f;
    public Vector3 lookAtPosition;
    public Transform lookAtTransform;
    public bool isClosedPath;
    public Action onFinish;
    public Vector3[] waypoints = new Vector3[0];

    public SandyDOTweenPath(GameObject ob, float _duration) : base(ob, _duration)
    {
    }

    /// <summary>
    /// Builds a new path tween from the current settings; the old one is killed first.
    /// </summary>
    private Tween createPathTween()
    {
        killPathTween();
        if (target == null || waypoints == null || waypoints.Length == 0)
        {
            return null;
        }
        var pathTween = target.transform.DOPath(waypoints, duration, pathType, pathMode, pathResolution, pathColor);
        pathTween.SetOptions(isClosedPath);
        if (orientType == OrientType.ToPath)
        {
            pathTween.SetLookAt(lookAhead);
        }
        else if (orientType == OrientType.LookAtTransform && lookAtTransform != null)
        {
            pathTween.SetLookAt(lookAtTransform);
        }
        else if (orientType == OrientType.LookAtPosition)
        {
            pathTween.SetLookAt(lookAtPosition);
        }
        pathTween.SetDelay(delay);
        pathTween.SetEase(easeType);
        pathTween.SetLoops(loopNum);
        pathTween.SetAutoKill(autoKill);
        pathTween.OnComplete(onPathComplete);
        tween = pathTween;
        return tween;
    }

    private void killPathTween()
    {
        if (tween != null)
        {
            tween.Kill();
            tween = null;
        }
    }

    private void onPathComplete()
    {
        if (onFinish != null)
        {
            onFinish();
        }
        onFinishHandle();
    }

    public override Tween GetTween()
    {
        if (tween == null)
        {
            createPathTween();
        }
        return tween;
    }

    public override void play()
    {
        stop();
        isRunningBool = true;
        reverseBool = false;
        if (createPathTween() == null)
        {
            isRunningBool = false;
            return;
        }
        tween.Play();
    }

    /// <summary>
    /// Plays on from where the path stands; with no path built yet it starts a new one.
    /// </summary>
    public override void playForward()
    {
        if (tween == null)
        {
            play();
            return;
        }
        base.playForward();
    }

    public override void stop()
    {
        base.stop();
        killPathTween();
    }

    public override void pause()
    {
        if (tween != null)
        {
            tween.Pause();
        }
    }

    public override void resume()
    {
        if (tween != null)
        {
            tween.Play();
        }
    }

    public override void Dispose()
    {
        onFinish = null;
        base.Dispose();
    }
}

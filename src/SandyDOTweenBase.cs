/*
 * Wraps a DOTween animation for one GameObject: either a DOTweenAnimation component that the
 * constructor adds to the target, or a Tween that a subclass assigns to tween. play, playForward
 * and resume use tween when it is set and fall back to doTween, while stop and pause act on both.
 * Start and end positions can be given as strings that are parsed into vectors the first time
 * fromPos or toPos is read. onFinishHandle marks the wrapper idle, dispatches onCompleteEvent,
 * then replays or calls reverse, and a static list lets stopAllDOTweens kill every registered
 * DOTweenAnimation at once.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class SandyDOTweenBase : RalreLinMonoBehaviour
{
    private bool _autoKill;
    public DOTweenAnimation doTween;
    public TweenCallback OnCompleteHandler;
    public Ease easeType = Ease.OutQuad;
    public int loopNum = 1;
    public bool isPlayForward;
    public bool fromAnchor;

    protected SandyMonoBehaviour mono;
    protected SandyComponent comp;

    public GameObject target;

    public Component component;

    protected bool isRunningBool;
    public bool repeatBool;
    public bool repeatTeverseBool = false;
    public bool reverseBool;

    private float _duration;
    private Vector3 _fromPos;
    private Vector3 _toPos;
    protected bool unscaledTime = true;
    public bool autoPlay = true;
    public string fromPoss;
    public string toPoss;
    // A tween that the subclass builds itself (a Sequence, DORotate) instead of doTween's.
    public Tween tween;
    public LinkBehaviour linkBehaviour = LinkBehaviour.KillOnDestroy;
    public bool relative;
    public GameObject go { get { return target; } set { target = value; } }
    protected Vector3 endPosVector3 { get { return toPos; } }
    protected Ease optionalEase { get { return easeType; } }

    public SandyDOTweenBase(float _duration) : this(null, _duration) { }

    /// <summary>
    /// With a null target this returns after storing duration, leaving doTween, mono and comp null,
    /// so such a wrapper can only play through a tween assigned to the tween field.
    /// </summary>
    public SandyDOTweenBase(GameObject ob, float _duration)
    {
        target = ob;
        duration = _duration;
        if (target == null)
        {
            return;
        }
        mono = target.GetComponent<SandyMonoBehaviour>();
        comp = target.GetComponent<SandyComponent>();

        // Each construction with a target adds another DOTweenAnimation component to it, driving
        // the target's own transform.
        doTween = target.AddComponent<DOTweenAnimation>();
        doTween.target = target.transform;
    }

    public float duration
    {
        get
        {
            return _duration;
        }
        set
        {
            _duration = value;
        }
    }

    /// <summary>
    /// stop runs before the references are cleared so it can still kill doTween and take it off the
    /// static list; the component itself stays on the GameObject, only disabled.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        stop();
        target = null;
        comp = null;
        mono = null;
        // A wrapper made with a null target has no doTween to disable.
        if (doTween != null)
        {
            doTween.enabled = false;
        }
    }
    /// <summary>
    ///动画播放完毕后需要重置下一次动画依赖的数据
    /// </summary>
    protected void resetTweenMethod(DOTweenAnimation tween)
    {
        if (tween == null)
        {
            return;
        }
        tween.DORestart();
    }

    /// <summary>
    /// 播放不受影响的timeScale
    /// </summary>
    public virtual void setUnscaledTime()
    {
        unscaledTime = false;
    }

    /// <summary>
    /// repeatBool takes priority over repeatTeverseBool; reverse is empty in this class, so
    /// repeatTeverseBool has an effect only in a subclass that overrides reverse.
    /// </summary>
    protected virtual void onFinishHandle()
    {
        isRunningBool = false;
        SandyEvent evt_ = new SandyEvent(SandyEventEnum.onCompleteEvent);
        evt_.target = this;
        dispatchEvent(evt_);
        if (repeatBool)
        {
            repeatTween();
        }
        else if (repeatTeverseBool)
        {
            reverse();
        }
    }

    public Vector3 fromPos
    {
        get
        {
            // The string is cleared after parsing, so it is parsed once; a value assigned through
            // the setter is replaced if fromPoss is set to a non-empty string again before the
            // next read. toPos follows the same rule.
            if (!string.IsNullOrEmpty(fromPoss))
            {
                _fromPos = SandyMathUtils.strtoVector3(fromPoss);
                fromPoss = string.Empty;
            }
            return _fromPos;
        }
        set
        {
            _fromPos = value;
        }
    }
    public Vector3 toPos
    {
        get
        {
            if (!string.IsNullOrEmpty(toPoss))
            {
                _toPos = SandyMathUtils.strtoVector3(toPoss);
                toPoss = string.Empty;
            }
            return _toPos;
        }
        set
        {
            _toPos = value;
        }
    }

    protected void repeatTween()
    {
        // Reading the properties first applies any pending position strings, and the clones are
        // written back before play so the repeat runs between the same two points.
        Vector3 precloneFormPos = SandyMathUtils.cloneVector3(fromPos);
        Vector3 precloneToPos = SandyMathUtils.cloneVector3(toPos);
        fromPos = precloneFormPos;
        toPos = precloneToPos;
        play();
    }

    public virtual Tween GetTween()
    {
        InitDOTween();
        return doTween.tween;
    }

    /// <summary>
    /// Each call copies the current settings onto doTween and rebuilds its tween with CreateTween,
    /// then attaches OnCompleteHandler, the ease and the loop count; a loopNum of 1 plays once and
    /// DOTween treats -1 as endless.
    /// </summary>
    protected virtual Tween InitDOTween()
    {
        doTween.autoPlay = autoPlay;
        doTween.autoKill = _autoKill;
        doTween.duration = duration;
        doTween.CreateTween();
        doTween.tween.OnComplete(OnCompleteHandler);
        doTween.tween.SetEase(easeType);
        doTween.tween.SetLoops(loopNum);
        return doTween.tween;
    }

    public virtual void play()
    {
        // Stopping first kills any earlier doTween tween, so play starts over instead of stacking
        // a second tween on the same transform.
        stop();
        isRunningBool = true;
        reverseBool = false;
        if (tween != null)
        {
            // Loop count and completion callback are set again on each play, so changes made to
            // loopNum or OnCompleteHandler since the last play take effect.
            tween.SetLoops(loopNum).OnComplete(OnCompleteHandler);
            tween.Play();
            return;
        }
        this.InitDOTween();
        doTween.DOPlay();
    }

    public virtual void playForward()
    {
        isRunningBool = true;
        if (tween != null)
        {
            tween.PlayForward();
        }
        else if (doTween != null)
        {
            doTween.DOPlayForward();
        }
    }

    public virtual void stop()
    {
        isRunningBool = false;
        if (doTween != null)
        {
            doTween.DOKill();
        }           
        if (tween != null)
        {
            tween.Pause();
        }
            // List.Remove on an instance that is not in playingTweens, or on null, just returns
            // false, so stop is harmless for wrappers that were never registered.
            removeDOTween(doTween);
        
    }

    /// <summary>
    /// 暂停播放效果
    /// </summary>
    public virtual void pause()
    {
        if (doTween != null)
        {
            doTween.DOPause();
        }
        if (tween != null)
        {
            tween.Pause();
        }
    }

    public virtual void reverse()
    {

    }

    /// <summary>
    /// 是否自动会收
    /// </summary>
    public bool autoKill
    {
        get
        {
            return _autoKill;
        }
        set
        {
            // Pushing the value to doTween here affects its current settings; InitDOTween copies
            // _autoKill again, so the value also holds for every later rebuild.
            _autoKill = value;
            if (doTween != null)
            {
                doTween.autoKill = _autoKill;
            }           
        }
    }

    //////////////////////这里用缓动，所以自动结束了可以直接进行回收
    static List<DOTweenAnimation> playingTweens = new List<DOTweenAnimation>();
    /// <summary>
    /// 添加缓动事件
    /// </summary>
    public static void addDOTween(DOTweenAnimation bs)
    {
        // The IndexOf check keeps each DOTweenAnimation in the list at most once.
        if (playingTweens.IndexOf(bs) == -1)
        {
            playingTweens.Add(bs);
        }
    }

    /// <summary>
    /// 移除缓动事件
    /// </summary>
    public static void removeDOTween(DOTweenAnimation bs)
    {
        playingTweens.Remove(bs);
    }

    /// <summary>
    /// 停止所有缓动事件
    /// </summary>
    public static void stopAllDOTweens()
    {
        SandyDebug.profileLog("tween current run", playingTweens.Count);
        // Kills run over a copy of the list, and the shared list is cleared once at the end. In
        // the editor each entry's target transform name is logged first.
        List<DOTweenAnimation> tmp_list = new List<DOTweenAnimation>();
        for (int i = 0; i < playingTweens.Count; i++)
        {
            if (ToolUtils.isEditor())
            {
                SandyDebug.profileLog("goNmae:" + playingTweens[i].target.transform.name + "tween ", playingTweens[i].animationType);
            }          
            tmp_list.Add(playingTweens[i]);
        }

        while (tmp_list.Count > 0)
        {
            tmp_list[0].DOKill();
            tmp_list[0] = null;
            tmp_list.RemoveAt(0);
        }
        playingTweens.Clear();
    }

    /// <summary>
    /// 重新开始缓动
    /// </summary>
    public virtual void resume()
    {
        // A tween of the subclass's own goes on from where it was paused.
        if (tween != null)
        {
            tween.Play();
            return;
        }
        if (doTween != null)
        {
            // Unlike the tween branch, this restarts the doTween animation from its beginning
            // rather than continuing from where it was paused.
            doTween.DORestart(false);
        }
    }
}

/*
 * Runs one IEnumerator as a coroutine on the TaskManager singleton through CallWrapper.
 * CallWrapper steps the enumerator itself, so it can hold it while the global pause flag is set
 * (unless skipPause) or while this task is paused. Start launches a new wrapper after stopping any
 * earlier one held in cor. When the enumerator ends, running clears and Finished is raised with
 * the stopped flag. TaskManager.playingTask is raised by Start and lowered by Stop.
 */
using UnityEngine;
using System.Collections;

// 执行器
public class TaskState
{
    // 协程
    public IEnumerator coroutine;

    // 是否正在执行
    private bool running;

    // 是否暂停协程
    private bool paused;

    // 示当任务被停止时,用于控制当停止任务时是否将Finished回调设置为manual // 实际上没什么用,只是在Finished(false)的时候做条件符合才回调
    private bool stopped;

    // 是否跳过游戏暂停
    // TimeManager.isPauseGame == true的时候
    // skipPause == true  那么协同任务依旧进行
    // skipPause == false 那么协同任务不能进行
    public bool skipPause;

    public bool Running
    {
        get { return running; }
    }

    public bool Paused
    {
        get { return paused; }
    }

    public TaskState(IEnumerator c)
    {
        this.coroutine = c;
    }

    public delegate void FinishedHandler(bool manual);

    public event FinishedHandler Finished;

    /// <summary>
    /// Clears all state and drops every Finished subscriber, including the one Task adds, so a
    /// wrapping Task no longer hears of completion.
    /// </summary>
    public void reset()
    {
        running = false;
        paused = false;
        stopped = false;
        skipPause = false;
        Finished = null;
    }

    // 暂停协程
    public void Pause()
    {
        paused = true;
    }

    // 恢复协程
    public void Unpause()
    {
        paused = false;
    }

    // 启动协程
    public void Start()
    {
        // running must be true before the wrapper starts, since its loop only runs while it is
        // set.
        running = true;

        if (SandyCore.TaskState_flag)
        {
            try
            {
                if (cor != null)
                {
                    TaskManager.singleton.StopCoroutine(cor);
                }
            }
            catch (System.Exception e)
            {
            }
        }
        else
        {
            try
            {
                // 我们要使用CallWrapper()协程就需要监控当前协程的TaskState.Start()状态
                // 当前协程TaskState.Start()方法没被调用过,就去got了CallWrapper协程
                // 总之CallWrapper协程不能开启两个,脚本会抛出异常,脚本会停止向下执行
                if (cor != null)
                {
                    TaskManager.singleton.StopCoroutine(cor);
                }
            }
            catch (System.Exception e)
            {
            }
        }

        // 启动协程
        cor = TaskManager.singleton.StartCoroutine(CallWrapper());
        ++TaskManager.playingTask;
    }

    // 停止协程
    public void Stop()
    {
        if (SandyCore.TaskState_flag)
        {
            try
            {
                if (cor != null)
                {
                    TaskManager.singleton.StopCoroutine(cor);
                }
            }
            catch (System.Exception e)
            {
            }
        }
        else
        {
            try
            {
                // 我们要使用CallWrapper()协程就需要监控当前协程的TaskState.Start()状态
                // 当前协程TaskState.Start()方法没被调用过,就去got了CallWrapper协程
                // 总之CallWrapper协程不能开启两个,脚本会抛出异常,脚本会停止向下执行
                TaskManager.singleton.StopCoroutine(CallWrapper());
            }
            catch (System.Exception e)
            {
            }
        }

        // With cor cleared, a later Start has no old coroutine to stop.
        cor = null;

        // 清理该协程
        stopped = true; // 因为协程的Stop()调用的时候会立即停止执行

        // 执行完毕
        running = false;

        --TaskManager.playingTask;
    }

    UnityEngine.Coroutine cor = null;

    // 执行CallWrapper()方法 // 也相当于 执行Task子类里面私有的Call_xxx()方法
    IEnumerator CallWrapper()
    {
        // The enumerator's first step is deferred to the frame after Start.
        yield return null;

        IEnumerator e = coroutine;

        while (running)
        {
            // 全局暂停
            if (TimeManager.isPauseGame && !skipPause)
            {
                // While the global pause holds, each pass spends a frame here, and the second
                // check below skips stepping, so nothing advances.
                yield return null;
            }

            // 没有暂停或跳过了暂停 // 该物体协同任务的执行不受Pause的控制
            if (!TimeManager.isPauseGame || skipPause)
            {
                // A paused task spends a frame per pass without stepping; after Unpause, the next
                // pass steps again.
                if (paused)
                {
                    yield return null;
                }
                // 判断协同任务有没有结束
                else if (e != null && e.MoveNext())
                {
                    // 执行一次协程
                    yield return e.Current;
                }
                else
                {
                    // 协程结束
                    running = false;
                }
            }
        }

        // 协程执行完成回调
        FinishedHandler handler = Finished;

        if (handler != null)
        {
            // Listeners receive the stopped flag, which only Stop sets.
            handler(stopped);
        }
    }
}

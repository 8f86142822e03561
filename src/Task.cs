/*
 * Wraps a TaskState with a simpler handle. The constructor has TaskManager create the state,
 * subscribes to its Finished event, and starts it unless autoStart is false. Start, Stop, Pause
 * and Unpause pass straight through, and Finished is raised again for this object's listeners.
 */
using System.Collections;
using UnityEngine;

// 逻辑类
public class Task
{
    public TaskState task;

    public bool Running
    {
        get { return task.Running; }
    }

    public bool Paused
    {
        get { return task.Paused; }
    }

    public void setSkipPause(bool sp)
    {
        task.skipPause = sp;
    }

    public delegate void FinishedHandler(bool manual);

    public event FinishedHandler Finished;

    public Task(IEnumerator c, bool autoStart = true)
    {
        // 创建Schedule
        task = TaskManager.CreateTask(c);
        // 监听task.Finished()
        task.Finished += TaskFinished;
        if (autoStart)
        {
            Start();
        }
    }

    public void Start()
    {
        task.Start();
    }

    public void Stop()
    {
        task.Stop();
    }

    public void Pause()
    {
        task.Pause();
    }

    public void Unpause()
    {
        task.Unpause();
    }

    // Schedule::Finished()执行完成调用的回调
    private void TaskFinished(bool manual)
    {
        // Copying the event to a local keeps the null check and the call on the same delegate.
        FinishedHandler handler = Finished;

        if (handler != null)
        {
            handler(manual);
        }
    }
}

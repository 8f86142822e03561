/*
 * Creates TaskState objects, first making sure a TaskManager exists on its own GameObject kept
 * across scene loads, since each task's coroutine is started on that singleton.
 */
using UnityEngine;
using System.Collections; 

public class TaskManager : MonoBehaviour
{
    // The singleton instance is stored here.
    public static TaskManager singleton = null;

    public static int playingTask = 0;

    public static TaskState CreateTask(IEnumerator coroutine)
    {
        if (singleton == null)
        {
            GameObject gameObject = new GameObject("TaskManager");
            DontDestroyOnLoad(gameObject);
            singleton = gameObject.AddComponent<TaskManager>();
        }

        return new TaskState(coroutine);
    }
}

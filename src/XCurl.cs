/*
 * P/Invoke bindings to the native xcurl library for downloads identified by a numeric task id. A
 * task is created, optionally given headers, then started. Its state is polled through
 * GetTaskInfo, which copies the native struct into a managed DownloadTask.
 */
using System;
using System.Runtime.InteropServices;

public class XCurl
{
    /// <summary>
    /// Sequential layout keeps the fields in their declared order, which PtrToStructure depends on
    /// when copying.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DownloadTask
    {
        public uint taskId;

        //以下两个变量是 bool 类型，以 int 来声明
        public int started;
        public int cancelled;

        public int finished;
        public int currSize;

        public int totalSize;
        public int curlCode;
        public int httpCode;

    }

    private const string DLLNAME = "xcurl";

    [DllImport(DLLNAME, EntryPoint = "CreateDownloadTask")]
    public static extern uint CreateDownloadTask(string url, string postData, int timeout, string outPath);

    [DllImport(DLLNAME, EntryPoint = "AddHttpHeader")]
    public static extern void AddHttpHeader(uint taskId, string header);
    
    [DllImport(DLLNAME, EntryPoint = "StartDownloadTask")]
    public static extern void StartDownloadTask(uint taskId);

    [DllImport(DLLNAME, EntryPoint = "CancelDownloadTask")]
    public static extern void CancelDownloadTask(uint taskId);

    [DllImport(DLLNAME, EntryPoint = "GetTask")]
    public static extern IntPtr GetTask(uint taskId);

    public static DownloadTask GetTaskInfo(uint taskId)
    {
        IntPtr taskSt = GetTask(taskId);
        // A null pointer gives an all-zero DownloadTask, so started, finished and cancelled all
        // read as 0.
        if (taskSt == IntPtr.Zero)
        {
            return new DownloadTask();
        }
        return (DownloadTask)Marshal.PtrToStructure(taskSt, typeof(DownloadTask));
    }

}

namespace ElviLix
{
    /// <summary>
    /// Receives the progress of one patch download from UpdateManager: a resumed (break-point)
    /// download, progress in bytes with the speed, the finish, an error number, a stop, and a
    /// finished file whose CRC does not match.
    /// </summary>
    public interface IUpdateListener
    {
        void OnUpdatePatchBreakPointDownload(string patch);

        void OnDownloadProgress(string patch, long curBytes, long totalBytes, long speed);

        void OnDownloadFinish(string patch);

        void OnDownloadError(int et);

        void OnUpdateStop();

        void OnPatchCrcInvalid(string patch);
    }
}

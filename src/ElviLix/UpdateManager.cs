/*
 * Downloads one remote file to a local path with resume support, then checks its CRC32 against an
 * expected value and reports progress, errors and completion to a listener. A single persistent
 * GameObject hosts the component. Public entry points reach private handlers through SendMessage,
 * and those handlers stop any running work before acting. The download first sends a HEAD request
 * to learn the size, then keeps requesting the remaining byte range and appends what arrives to a
 * ".tmp" file, so a partial file left by an earlier run continues where it stopped. Once complete,
 * the temp file replaces the target, its checksum is computed in chunks that yield, and the
 * listener gets either a CRC-invalid or a finish callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace ElviLix
{
    class UpdateManager : MonoBehaviour
    {
        /// <summary>
        /// The single host object. Initialize creates it only while it is null, and StartDownload,
        /// Reset and StopUpdate send messages to it, so Initialize must run before any of them.
        /// </summary>
        static GameObject m_GameObject = null;

        public IUpdateListener m_UpdateListener;
        private string m_RemoteUrl;
        private string m_LocalPath;
        private string m_FileName;
        /// <summary>
        /// Expected checksum set by the caller; it is compared as a string with downfileCrc, which
        /// CheckCrc fills in.
        /// </summary>
        private string _crc;
        private string downfileCrc;

        /// <summary>
        /// Holds whichever request is in flight, either the HEAD request or the latest range
        /// request, so ForceStop can dispose it.
        /// </summary>
        private UnityWebRequest m_CurrentDownload;
        /// <summary>
        /// Shared by the write stream in DownloadPatch and the read stream in CheckCrc; ForceStop
        /// closes whichever one is open.
        /// </summary>
        private FileStream m_CurrentStream;

        /// <summary>
        /// Non-null while a download is running. isDownloading reads it, and the range loop exits
        /// once it becomes null.
        /// </summary>
        private Coroutine download_cor = null;
        public static bool collectEnabled;

        public static UpdateManager instan;
        public string Crc { get { return _crc; } set { _crc = value; } }
        public string RemoteUrl { get { return m_RemoteUrl; } set { m_RemoteUrl = value; } }
        public string LocalPath { get { return m_LocalPath; } set { m_LocalPath = value; } }
        public string FileName { get { return m_FileName; } set { m_FileName = value; } }

        public IUpdateListener UpdateListener { get { return m_UpdateListener; } set { m_UpdateListener = value; } }

        public static void Initialize()
        {
            if (m_GameObject == null)
            {
                m_GameObject = new GameObject("UpdateManager", typeof(UpdateManager));
                instan = m_GameObject.GetComponent<UpdateManager>();
                // Keeps the host alive across scene loads, so a download survives scene changes.
                DontDestroyOnLoad(m_GameObject);
            }
        }

        public static void Deinitialize()
        {
            if (m_GameObject != null)
            {
                GameObject.Destroy(m_GameObject);
            }

            // Cleared even when nothing was destroyed, so a later Initialize builds a fresh host.
            m_GameObject = null;
        }

        internal static void Log(string text)
        {
            UnityEngine.Debug.Log("[UpdateManager] " + text);
        }


        public void StartDownload()
        {
            SandyDebug.Log("download pkg", RemoteUrl, LocalPath);
            // SendMessage calls the private OnStartDownload on this object by name.
            m_GameObject.SendMessage("OnStartDownload");
        }

        public void Reset()
        {
            m_GameObject.SendMessage("OnReset");
        }

        public static void StopUpdate()
        {
            m_GameObject.SendMessage("OnStopUpdate");
        }

        /// <summary>
        /// Stops the work and releases the request and stream but leaves the ".tmp" file on disk,
        /// so the next download resumes from its length.
        /// </summary>
        public void ForceStop()
        {
            if (download_cor != null) StopCoroutine(download_cor);
            download_cor = null;

            // Also ends the nested coroutines this component started, such as DownloadPatch,
            // CheckCrc and DoDownloadLater.
            StopAllCoroutines();

            if (m_CurrentDownload != null)
            {
                m_CurrentDownload.Dispose();
                m_CurrentDownload = null;
            }

            if (m_CurrentStream != null)
            {
                m_CurrentStream.Close();
                m_CurrentStream = null;
            }
        }

        void OnDestroy()
        {
            ForceStop();
        }

        private void OnReset()
        {
            ForceStop();

            try
            {
                // Removes only the finished file at m_LocalPath; the ".tmp" file is not touched,
                // and any exception is ignored.
                File.Delete(m_LocalPath);
            }
            catch (Exception)
            {
            }
        }

        private void OnStartDownload()
        {
            SandyDebug.loadLog("OnStartDownload", RemoteUrl);
            ForceStop();
            download_cor = StartCoroutine(DoDownload());
        }

        public void pause()
        {
            if (download_cor != null) StopCoroutine(download_cor);
            // Clearing the flag makes the range loop in DownloadPatch exit before its next
            // request; the partial ".tmp" file is kept for resume.
            download_cor = null;
        }

        public void resume()
        {
            if (download_cor != null) StopCoroutine(download_cor);
            // Restarts the whole sequence with a new HEAD request; the resume offset comes from
            // the length of the ".tmp" file.
            download_cor = StartCoroutine(DoDownload());
        }

        public bool isDownloading()
        {
            return download_cor != null;
        }

        private void OnStopUpdate()
        {
            ForceStop();

            if (m_UpdateListener != null)
            {
                m_UpdateListener.OnUpdateStop();
            }
        }

        IEnumerator DoDownload()
        {
            yield return StartCoroutine(DownloadPatch());
        }

        /// <summary>
        /// Used when the HEAD response has no Content-Length: waits one second, then retries from
        /// the start through resume.
        /// </summary>
        IEnumerator DoDownloadLater()
        {
            yield return new WaitForSeconds(1);
            resume();
        }

        private IEnumerator DownloadPatch()
        {
            SandyDebug.loadLog("DownloadPatch", RemoteUrl);

            UnityWebRequest www = UnityWebRequest.Head(m_RemoteUrl);
            // An empty Accept-Encoding asks for an uncompressed response, so Content-Length and
            // the byte ranges count the same raw bytes that get written.
            www.SetRequestHeader("Accept-Encoding", string.Empty);
            www.timeout = 30;
            yield return www.Send();

            if (www.isError)
            {
                SandyDebug.Log("ReceiveDataAction error2", www.error);
                ForceStop();

                if (m_UpdateListener != null)
                {
                    // A failed HEAD request stops everything and reports error code 13.
                    m_UpdateListener.OnDownloadError(13);
                }

                yield break;
            }

            long contentLength = 0L;
            long startBytes = 0L;

            m_CurrentDownload = www;

            string length = www.GetResponseHeader("Content-Length");
            if (length != null)
            {
                // If the header cannot be parsed, contentLength stays 0, the loop is skipped and
                // the temp file is moved into place as it is.
                long.TryParse(length, out contentLength);
            }
            else
            {
                SandyDebug.Log("DownloadPatch error1");
                yield return StartCoroutine(DoDownloadLater());
                yield break;
            }

            string outpath = m_LocalPath + ".tmp";
            if (File.Exists(outpath))
            {
                FileInfo externInfo = new FileInfo(outpath);
                // An existing temp file sets the start offset; for example, a 3,145,728-byte file
                // leads to a request with "Range: bytes=3145728-".
                startBytes = externInfo.Length;

                if (m_UpdateListener != null)
                {
                    m_UpdateListener.OnUpdatePatchBreakPointDownload(m_FileName);
                }
                SandyDebug.Log("Exists file", startBytes);
                CollectionManager.OnPatchDownloadFromBreakPoint(m_FileName, startBytes);
            }
            else
            {
                CreateFile(outpath);
                SandyDebug.Log("not Exists file", outpath);
            }

            // Append mode makes new bytes follow the partial content already in the file.
            m_CurrentStream = new FileStream(outpath, FileMode.Append, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(m_CurrentStream);

            // A ring of the last five per-interval rates, in bytes per second.
            long[] speeds = new long[5];
            long speedIndex = 0;
            long downloadedSize = 0;
            int bufferSize = 1024 * 1024;
            // One 1 MB buffer is reused by every handler the loop creates.
            byte[] dataArray = new byte[bufferSize];
            Stopwatch sw = Stopwatch.StartNew();
            while (startBytes < contentLength)
            {
                PatchDownloadHandler downloadHandler = new PatchDownloadHandler(dataArray);

                // Exits when pause or ForceStop has cleared download_cor.
                if (download_cor == null) break;
                UnityWebRequest request = new UnityWebRequest(m_RemoteUrl, "GET", downloadHandler, null);
                // The range is open-ended from the current offset, so after a failed request the
                // next pass continues from wherever startBytes reached.
                request.SetRequestHeader("Range", "bytes=" + startBytes + "-");
                request.SetRequestHeader("Accept-Encoding", string.Empty);

                m_CurrentDownload = request;
                downloadHandler.ReceiveDataAction = (data, dataLength) =>
                {
                    try
                    {
                        bw.Write(data, 0, dataLength);
                        startBytes += dataLength;
                        downloadedSize += dataLength;

                        float percent = ((float)startBytes) / ((float)contentLength);
                        // Reports at most about every 200 ms, and always when the file is
                        // complete.
                        if (sw.ElapsedMilliseconds >= 200 || percent >= 1f)
                        {
                            if (sw.ElapsedMilliseconds > 0) speeds[speedIndex] = downloadedSize * 1000 / sw.ElapsedMilliseconds;
                            speedIndex = (speedIndex + 1) % 5;
                            downloadedSize = 0;
                            // Slots that are not yet filled count as zero. For example, if the
                            // first interval moves 600,000 bytes in 300 ms, its slot holds
                            // 2,000,000, but the reported average is 400,000.
                            long speed = (speeds[0] + speeds[1] + speeds[2] + speeds[3] + speeds[4]) / 5;
                            sw.Reset();
                            sw.Start();

                            m_UpdateListener.OnDownloadProgress(m_FileName, startBytes, contentLength, speed);
                        }
                    }
                    catch (Exception eer)
                    {
                        SandyDebug.Log("Disk full" + eer);
                        // Only exceptions whose text contains "Disk full" stop the download with
                        // code 12; other exceptions are logged and the transfer goes on.
                        if (eer.ToString().IndexOf("Disk full") != -1)
                        {
                            SandyDebug.Log("ReceiveDataAction error3");
                            ForceStop();
                            if (m_UpdateListener != null)
                            {
                                m_UpdateListener.OnDownloadError(12);
                            }
                        }
                    }
                };

                yield return request.Send();

                if (request.isError)
                {
                    Log(request.error + " " + request.responseCode);
                    // After a request error, progress is reported with speed 0, and the loop waits
                    // one second before requesting the same offset again.
                    m_UpdateListener.OnDownloadProgress(m_FileName, startBytes, contentLength, 0);
                    yield return new WaitForSeconds(1);
                }
            }
            bw.Close();
            m_CurrentStream.Close();
            m_CurrentStream = null;
            download_cor = null;

            // A stopped or paused download ends here and leaves the ".tmp" file for a later
            // resume.
            if (startBytes < contentLength) yield break;
            try
            {
                // Any old target is deleted so the Move can succeed; failures of either step are
                // swallowed.
                System.IO.File.Delete(m_LocalPath);
                System.IO.File.Move(outpath, m_LocalPath);
            }
            catch (Exception)
            {
            }
            ;

            yield return StartCoroutine(CheckCrc(m_LocalPath));


            SandyIO.DeleteFile(outpath);
            // On a mismatch the final file is deleted and the listener gets OnPatchCrcInvalid
            // instead of OnDownloadFinish.
            if (downfileCrc != Crc)
            {
                SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "UpdateManager.crc1", "", "");
                SandyDebug.Log("crc error", downfileCrc, Crc, m_LocalPath);
                ForceStop();
                SandyIO.DeleteFile(m_LocalPath);
                if (m_UpdateListener != null)
                {
                    m_UpdateListener.OnPatchCrcInvalid(FileName);
                }
                yield break;
            }

            if (m_UpdateListener != null)
            {
                SandyLuaIO.gameFullBehaviourReport(GameCustomBehaviourEventContants.behEvt_enterGame, "UpdateManager.m_UpdateListener", "", "");
                m_UpdateListener.OnDownloadFinish(m_FileName);
            }
        }

        /// <summary>
        /// Reads the file in 2 MB chunks and yields one frame after each chunk, spreading the
        /// checksum work across frames. If the file is missing, it returns without changing
        /// downfileCrc.
        /// </summary>
        private IEnumerator CheckCrc(string patch)
        {
            if (!File.Exists(patch)) yield break;


            int size = 2 * 1024 * 1024;
            byte[] bytes = new Byte[size];
            m_CurrentStream = new FileStream(patch, FileMode.Open, FileAccess.Read);
            CRC32 crc32 = new CRC32();
            for (int bytesRead = 0; ((bytesRead = m_CurrentStream.Read(bytes, 0, size)) > 0);)
            {
                crc32.Update(bytes, bytesRead);
                yield return null;
            }
            m_CurrentStream.Close();
            m_CurrentStream = null;
            downfileCrc = crc32.Final();
        }

        /// <summary>
        /// Creates an empty file and any missing parent directories. It does nothing for a null or
        /// empty path or for a file that already exists.
        /// </summary>
        private void CreateFile(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;
            FileInfo fi = new FileInfo(path);
            StreamWriter sw;
            if (!fi.Exists)
            {
                if (!fi.Directory.Exists)
                {
                    Directory.CreateDirectory(fi.Directory.FullName);
                }
                sw = fi.CreateText();
            }
            else
            {
                return;
            }
            sw.Close();
            sw.Dispose();
        }

    }
}

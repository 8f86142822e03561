// Stand-in of Unity's WWW: a GET (or a POST when data are given) of an http(s):// URL, a file:// URL
// or a plain path, run on a background thread (see WebTransfer). A coroutine can yield it: it keeps
// waiting until isDone. error is null on success; an HTTP status of 400 or more gives "<code> <reason>"
// (the body is still kept). text is the bytes read as UTF-8.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// The constructor starts the transfer at once, and every later read polls it. Each data getter
    /// first goes through Ready: after Dispose it throws, and before the transfer finishes it logs
    /// an error and returns an empty or null result. error stays null until the transfer finishes.
    /// For an HTTP failure it cuts the "HTTP/x.y " prefix off the status line. The bundle is built
    /// on the first read of assetBundle and kept, so later reads return the same object, or null
    /// again after a failure.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly WebTransfer m_Transfer;
        private readonly string m_Url;
        private AssetBundle m_Bundle;
        private bool m_BundleMade;
        private bool m_Disposed;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form)
            : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            m_Transfer = new WebTransfer { url = url, method = postData != null ? "POST" : "GET", body = postData };
            if (headers != null)
                foreach (KeyValuePair<string, string> h in headers) m_Transfer.requestHeaders[h.Key] = h.Value;
            m_Transfer.Start();
        }

        public override bool keepWaiting { get { return !isDone; } }
        public bool isDone { get { return m_Disposed || m_Transfer.Finished; } }
        public float progress { get { return m_Transfer.DownloadProgress; } }

        public string error
        {
            get
            {
                if (m_Disposed) throw new ObjectDisposedException("WWW", "WWW was already disposed.");
                if (!m_Transfer.Finished) return null;
                string e = m_Transfer.Error;
                if (e != null && !m_Transfer.NetworkError)
                {
                    // HTTP errors read "404 Not Found", as WWW gives them
                    string s = m_Transfer.StatusLine ?? e;
                    int sp = s.IndexOf(' ');
                    return sp > 0 && s.StartsWith("HTTP/") ? s.Substring(sp + 1) : s;
                }
                return e;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (!Ready("bytes")) return new byte[0];
                return m_Transfer.Data;
            }
        }

        public string text
        {
            get
            {
                if (!Ready("text")) return string.Empty;
                return AssetFiles.DecodeText(m_Transfer.Data);
            }
        }

        /// <summary>The bundle in the data (a bundle folder read from disk, or the zip of one).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (!Ready("assetBundle")) return null;
                if (!m_BundleMade)
                {
                    m_BundleMade = true;
                    string local = WebPaths.LocalPath(m_Url);
                    if (local != null && System.IO.Directory.Exists(local)) m_Bundle = AssetBundle.FromFolder(local);
                    else
                    {
                        m_Bundle = AssetBundle.FromZip(m_Transfer.Data, System.IO.Path.GetFileName(local ?? m_Url));
                        if (m_Bundle == null) Debug.LogError("The AssetBundle '" + m_Url + "' can't be loaded because it was not built with the right version or build target.");
                    }
                }
                return m_Bundle;
            }
        }

        /// <summary>
        /// The flag is handed to Texture2D.LoadImage, which ignores markNonReadable in this stub,
        /// so the texture stays readable through GetPixels. Unity gives a texture that cannot be
        /// read back.
        /// </summary>
        public Texture2D textureNonReadable { get { return MakeTexture(true); } }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (texture == null) throw new NullReferenceException("texture");
            if (!Ready("LoadImageIntoTexture")) return;
            if (!texture.LoadImage(m_Transfer.Data))
                Debug.LogError("LoadImageIntoTexture: the downloaded data are not a PNG or JPEG image.");
        }

        /// <summary>
        /// threeD, stream and audioType are not used in this stub, and the clip's type comes from
        /// the path's extension. Unity decodes by the audioType given.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            if (!Ready("GetAudioClip")) return null;
            string path = WebPaths.LocalPath(m_Url) ?? new Uri(m_Url).AbsolutePath;
            return AudioClip.FromFile(System.IO.Path.GetFileNameWithoutExtension(path), System.IO.Path.GetExtension(path), m_Transfer.Data);
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            m_Transfer.Abort();
        }

        private Texture2D MakeTexture(bool nonReadable)
        {
            Texture2D t = new Texture2D(2, 2);
            if (Ready("texture")) t.LoadImage(m_Transfer.Data, nonReadable);
            return t;
        }

        private bool Ready(string what)
        {
            if (m_Disposed) throw new ObjectDisposedException("WWW", "WWW was already disposed.");
            if (!m_Transfer.Finished)
            {
                Debug.LogError("You are trying to load data from a www stream which has not completed the download yet.\nYou need to yield the download or wait until isDone returns true.");
                return false;
            }
            return true;
        }

        /// <summary>Escapes a string for a URL as WWW does: '+' for spaces, %xx (lower case) for the rest.</summary>
        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }

        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            if (s.Length == 0) return "";
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*')
                    sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(((int)b).ToString("x2"));
            }
            return sb.ToString();
        }
    }
}

// Stand-in of Unity's download handlers: DownloadHandler (data, text), DownloadHandlerBuffer,
// DownloadHandlerTexture (a texture of the image received) and DownloadHandlerScript, which a script subclasses to get the data in
// chunks as they come, on the main thread: ReceiveContentLength first when the length is known, then
// ReceiveData per chunk (into the preallocated buffer when one was given; returning false stops the
// transfer), then CompleteContent.
using System;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        private byte[] m_Data;
        internal bool m_IsDone;

        internal DownloadHandler() { }

        public string text { get { return GetText(); } }

        protected virtual byte[] GetData() { return m_Data; }

        protected virtual string GetText()
        {
            byte[] b = GetData();
            return b == null ? null : AssetFiles.DecodeText(b);
        }

        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }

        protected virtual void ReceiveContentLength(int contentLength) { }

        protected virtual void CompleteContent() { }

        protected virtual float GetProgress() { return 0f; }

        internal virtual void SetData(byte[] data) { m_Data = data; }

        internal void CallReceiveContentLength(int length) { ReceiveContentLength(length); }

        internal void CallCompleteContent() { CompleteContent(); }

        internal bool CallReceiveData(byte[] data, int length) { return ReceiveData(data, length); }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer() { }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private readonly bool m_Readable;
        private Texture2D m_Texture;

        public DownloadHandlerTexture() : this(true) { }

        public DownloadHandlerTexture(bool readable) { m_Readable = readable; }

        /// <summary>The texture of the image received (a 2x2 blank one if the data are no image).</summary>
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(2, 2);
                    byte[] b = GetData();
                    if (b != null) m_Texture.LoadImage(b, !m_Readable);
                }
                return m_Texture;
            }
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            DownloadHandlerTexture h = www.downloadHandler as DownloadHandlerTexture;
            if (h == null) throw new InvalidOperationException("The UnityWebRequest has no DownloadHandlerTexture.");
            return h.texture;
        }
    }

    public abstract class DownloadHandlerScript : DownloadHandler
    {
        internal readonly byte[] m_Preallocated;
        internal bool m_LengthSent;

        public DownloadHandlerScript() { }

        public DownloadHandlerScript(byte[] preallocatedBuffer)
        {
            if (preallocatedBuffer == null || preallocatedBuffer.Length < 1) throw new ArgumentException("Cannot create a preallocated-buffer DownloadHandlerScript backed by a null or zero-length array");
            m_Preallocated = preallocatedBuffer;
        }

        /// <summary>Gives one chunk to ReceiveData (through the preallocated buffer when there is one).</summary>
        internal bool Deliver(byte[] chunk)
        {
            if (m_Preallocated == null) return CallReceiveData(chunk, chunk.Length);
            for (int o = 0; o < chunk.Length; o += m_Preallocated.Length)
            {
                int n = Math.Min(m_Preallocated.Length, chunk.Length - o);
                Array.Copy(chunk, o, m_Preallocated, 0, n);
                if (!CallReceiveData(m_Preallocated, n)) return false;
            }
            return true;
        }

        internal override void SetData(byte[] data) { }
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;

        internal UploadHandler() { }

        public byte[] data { get { return m_Data; } }
        public string contentType { get; set; }

        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            m_Data = data;
        }
    }
}

using System;

/// <summary>
/// Joins the chunks a socket read delivers (up to 2048 bytes each, on a pool thread) and cuts them
/// into frames: int32 length (counting its own headLen bytes, big-endian) then the payload. Each
/// whole payload, without its length, goes to msgCallback as a ByteArray positioned at the start;
/// a partial frame waits for the next chunk.
/// </summary>
public class ByteArrayBuffer
{
    public delegate void MsgCallback(ByteArray buf);
    public delegate void logCallback(params object[] args);

    /// <summary>
    /// Bytes of the length field in front of every frame.
    /// </summary>
    public static int headLen = 4;

    /// <summary>
    /// A frame longer than this is taken as a broken stream.
    /// </summary>
    public static int maxFrameLen = 16 * 1024 * 1024;

    public MsgCallback msgCallback;
    public logCallback logCall;

    private byte[] data = new byte[4096];
    private int total = 0;

    public ByteArrayBuffer()
    {
    }

    /// <summary>
    /// A buffer for n received bytes.
    /// </summary>
    public static ByteArray getByteArray(int n)
    {
        return new ByteArray(n);
    }

    public void push(ByteArray chunk)
    {
        if (chunk == null)
        {
            return;
        }
        lock (this)
        {
            byte[] bs = chunk.getByte();
            if (total + bs.Length > data.Length)
            {
                int cap = data.Length * 2;
                while (cap < total + bs.Length)
                {
                    cap *= 2;
                }
                byte[] nd = new byte[cap];
                Buffer.BlockCopy(data, 0, nd, 0, total);
                data = nd;
            }
            Buffer.BlockCopy(bs, 0, data, total, bs.Length);
            total += bs.Length;

            int start = 0;
            while (total - start >= headLen)
            {
                int len = (data[start] << 24) | (data[start + 1] << 16) | (data[start + 2] << 8) | data[start + 3];
                if (len < headLen || len > maxFrameLen)
                {
                    if (logCall != null)
                    {
                        logCall("socket frame length error", len, total - start);
                    }
                    start = total;
                    break;
                }
                if (total - start < len)
                {
                    break;
                }
                byte[] payload = new byte[len - headLen];
                Buffer.BlockCopy(data, start + headLen, payload, 0, payload.Length);
                start += len;
                if (msgCallback != null)
                {
                    msgCallback(new ByteArray(payload));
                }
            }
            if (start > 0)
            {
                Buffer.BlockCopy(data, start, data, 0, total - start);
                total -= start;
            }
        }
    }
}

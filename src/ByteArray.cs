using System;
using System.Text;

/// <summary>
/// Growable byte buffer with a read/write position, used for the socket messages.
///
/// Wire format (the one choice, used by the client's send and receive sides alike):
/// - byte order: big-endian (network order) for every short, int, long and float;
/// - frame: int32 L, then the payload, where L = payload length + 4 (ByteArrayBuffer.headLen; the
///   length counts its own four bytes); once the cipher key is set (SandySocketManager.setKey) the
///   payload is ciphered by DES, the length is not;
/// - sent payload: short msgHead, short backCode, short socketIndex (per-message sequence), then
///   the fields in the order they were added;
/// - received payload: short msgHead, short backCode, short errorCode (0 = no error), then the body;
/// - string ("mutable string"): ushort byte count, then that many UTF-8 bytes;
/// - 1004 keep-alive answer body: int64 server time in milliseconds, then a string; 5005: int64.
/// </summary>
public class ByteArray
{
    private byte[] buf;
    private int length;
    public int position;

    public ByteArray(int capacity)
    {
        if (capacity < 0)
        {
            capacity = 0;
        }
        buf = new byte[capacity];
    }

    /// <summary>
    /// Holds a copy of bs, positioned at the start for reading.
    /// </summary>
    public ByteArray(byte[] bs)
    {
        buf = new byte[bs == null ? 0 : bs.Length];
        if (bs != null)
        {
            Buffer.BlockCopy(bs, 0, buf, 0, bs.Length);
            length = bs.Length;
        }
    }

    /// <summary>
    /// The number of bytes held. For a buffer made to size and filled, as a message is, this is
    /// the size it was made with; the frame length is taken from it.
    /// </summary>
    public int GetCapacity()
    {
        return length;
    }

    public int bytesAvailable
    {
        get
        {
            return length - position;
        }
    }

    /// <summary>
    /// A copy of the bytes held.
    /// </summary>
    public byte[] getByte()
    {
        byte[] re = new byte[length];
        Buffer.BlockCopy(buf, 0, re, 0, length);
        return re;
    }

    public byte[] ToArray()
    {
        return getByte();
    }

    /// <summary>
    /// Replaces the content (with a deciphered one, for instance) and goes back to the start.
    /// </summary>
    public void setByte(byte[] bs)
    {
        buf = new byte[bs == null ? 0 : bs.Length];
        length = buf.Length;
        if (bs != null)
        {
            Buffer.BlockCopy(bs, 0, buf, 0, bs.Length);
        }
        position = 0;
    }

    public void clear()
    {
        length = 0;
        position = 0;
    }

    private void ensure(int n)
    {
        int need = position + n;
        if (need > buf.Length)
        {
            int cap = buf.Length < 16 ? 16 : buf.Length * 2;
            while (cap < need)
            {
                cap *= 2;
            }
            byte[] nb = new byte[cap];
            Buffer.BlockCopy(buf, 0, nb, 0, length);
            buf = nb;
        }
    }

    private void wrote(int n)
    {
        position += n;
        if (position > length)
        {
            length = position;
        }
    }

    private void need(int n)
    {
        if (position + n > length)
        {
            throw new IndexOutOfRangeException("ByteArray read past end: " + n + " at " + position + " of " + length);
        }
    }

    public void WriteBytes(byte[] bs)
    {
        if (bs == null)
        {
            return;
        }
        WriteBytes(bs, bs.Length);
    }

    /// <summary>
    /// Writes the first count bytes of bs.
    /// </summary>
    public void WriteBytes(byte[] bs, int count)
    {
        if (bs == null || count <= 0)
        {
            return;
        }
        ensure(count);
        Buffer.BlockCopy(bs, 0, buf, position, count);
        wrote(count);
    }

    public void WriteByte(byte b)
    {
        ensure(1);
        buf[position] = b;
        wrote(1);
    }

    public void WriteShort(short v)
    {
        ensure(2);
        buf[position] = (byte)(v >> 8);
        buf[position + 1] = (byte)v;
        wrote(2);
    }

    public void WriteInt(int v)
    {
        ensure(4);
        buf[position] = (byte)(v >> 24);
        buf[position + 1] = (byte)(v >> 16);
        buf[position + 2] = (byte)(v >> 8);
        buf[position + 3] = (byte)v;
        wrote(4);
    }

    public void WriteLong(long v)
    {
        WriteInt((int)(v >> 32));
        WriteInt((int)v);
    }

    public void WriteFloat(float v)
    {
        WriteInt(BitConverter.ToInt32(BitConverter.GetBytes(v), 0));
    }

    /// <summary>
    /// ushort byte count, then the UTF-8 bytes. Null is written as an empty string.
    /// </summary>
    public void WriteUTF(string s)
    {
        byte[] bs = Encoding.UTF8.GetBytes(s == null ? string.Empty : s);
        if (bs.Length > ushort.MaxValue)
        {
            throw new ArgumentException("string too long for the message: " + bs.Length + " bytes");
        }
        WriteShort((short)(ushort)bs.Length);
        WriteBytes(bs);
    }

    public short ReadShort()
    {
        need(2);
        short v = (short)((buf[position] << 8) | buf[position + 1]);
        position += 2;
        return v;
    }

    public int ReadInt()
    {
        need(4);
        int v = (buf[position] << 24) | (buf[position + 1] << 16) | (buf[position + 2] << 8) | buf[position + 3];
        position += 4;
        return v;
    }

    public long ReadLong()
    {
        long hi = (uint)ReadInt();
        long lo = (uint)ReadInt();
        return (hi << 32) | lo;
    }

    public string ReadUTF()
    {
        int n = (ushort)ReadShort();
        need(n);
        string s = Encoding.UTF8.GetString(buf, position, n);
        position += n;
        return s;
    }

    /// <summary>
    /// The next n bytes (fewer if fewer are left).
    /// </summary>
    public byte[] ReadBytes(int n)
    {
        if (n > bytesAvailable)
        {
            n = bytesAvailable;
        }
        if (n < 0)
        {
            n = 0;
        }
        byte[] re = new byte[n];
        Buffer.BlockCopy(buf, position, re, 0, n);
        position += n;
        return re;
    }

    /// <summary>
    /// The short at byte index i of the content, without moving the position.
    /// </summary>
    public short PeekShort(int i)
    {
        if (i < 0 || i + 2 > length)
        {
            return 0;
        }
        return (short)((buf[i] << 8) | buf[i + 1]);
    }
}

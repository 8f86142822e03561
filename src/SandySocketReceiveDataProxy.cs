using System.Collections;

/// <summary>
/// One received message read into items, in the order the add* calls read them from the payload
/// (big-endian, see ByteArray): items 0 to 2 are the header shorts msgHead, backCode and errorCode,
/// the body values follow (so the 1004 keep-alive time is item 3). Reused through
/// SandySocketManager.cacheRecSockets after clear.
/// </summary>
public class SandySocketReceiveDataProxy
{
    private ByteArray buf;

    public int bytesAvailable
    {
        get
        {
            return buf == null ? 0 : buf.bytesAvailable;
        }
    }
    private ArrayList items = new ArrayList();

    public SandySocketReceiveDataProxy()
    {
    }

    public void setByteArray(ByteArray b)
    {
        buf = b;
        if (buf != null)
        {
            buf.position = 0;
        }
    }

    public void addShortData()
    {
        items.Add(buf.ReadShort());
    }

    /// <summary>
    /// Stored boxed as long.
    /// </summary>
    public void addLongData()
    {
        items.Add(buf.ReadLong());
    }

    public void addMutableString()
    {
        items.Add(buf.ReadUTF());
    }

    /// <summary>
    /// The rest of the payload as one byte[] item (the packed body for the Lua side).
    /// </summary>
    public void addByteData2()
    {
        items.Add(buf.ReadBytes(buf.bytesAvailable));
    }

    public object getItemData(int i)
    {
        if (i < 0 || i >= items.Count)
        {
            return null;
        }
        return items[i];
    }

    public int getMsgHead()
    {
        return getShort(0);
    }

    public short getErrorCode()
    {
        return getShort(2);
    }

    /// <summary>
    /// True when the server answered with an error code.
    /// </summary>
    public bool isErrorCode()
    {
        return ServerCodeProxy.isError(getErrorCode());
    }

    private short getShort(int i)
    {
        if (i < items.Count && items[i] is short)
        {
            return (short)items[i];
        }
        return 0;
    }

    public void clear()
    {
        items.Clear();
        buf = null;
    }
}

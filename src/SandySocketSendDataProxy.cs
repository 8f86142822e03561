using System.Text;

/// <summary>
/// Builds one outgoing message: addMsgHead, the back code and createIndex make the three-short
/// header (SandySocketManager.getSocketSendData does this), then the fields in order (big-endian,
/// strings as ushort length + UTF-8, see ByteArray). Sent proxies are cleared and kept in
/// SandySocketManager.cacheSendSockets for reuse.
/// </summary>
public class SandySocketSendDataProxy : DisposeData
{
    /// <summary>
    /// Messages numbered so far; createIndex takes the next number.
    /// </summary>
    public static int socket_total = 0;

    /// <summary>
    /// Only carried for Lua: no compression is applied, and the receiving side has none either.
    /// </summary>
    public static bool needCompress = false;

    /// <summary>
    /// When on, each added field is also written into the SocketLog text.
    /// </summary>
    public static bool logEnabled = false;

    public int socketIndex = 0;
    public short msgHead = 0;
    public int byte_total = 0;

    private ByteArray bytes = new ByteArray(64);
    private StringBuilder logs = null;

    public SandySocketSendDataProxy()
    {
    }

    private void log(string kind, object v)
    {
        if (!logEnabled)
        {
            return;
        }
        if (logs == null)
        {
            logs = new StringBuilder();
        }
        logs.Append(kind).Append(':').Append(v).Append(' ');
    }

    private void wrote()
    {
        byte_total = bytes.GetCapacity();
    }

    /// <summary>
    /// The first header short: the message head.
    /// </summary>
    public void addMsgHead(short head)
    {
        msgHead = head;
        bytes.WriteShort(head);
        log("head", head);
        wrote();
    }

    /// <summary>
    /// Numbers the message (the third header short).
    /// </summary>
    public void createIndex()
    {
        socket_total++;
        if (socket_total > short.MaxValue)
        {
            socket_total = 1;
        }
        socketIndex = socket_total;
        bytes.WriteShort((short)socketIndex);
        log("index", socketIndex);
        wrote();
    }

    public short getHead()
    {
        return msgHead;
    }

    public void addShortData(short data)
    {
        bytes.WriteShort(data);
        log("short", data);
        wrote();
    }

    public void addIntData(int data)
    {
        bytes.WriteInt(data);
        log("int", data);
        wrote();
    }

    public void addLongData(long data)
    {
        bytes.WriteLong(data);
        log("long", data);
        wrote();
    }

    public void addFloatData(float data)
    {
        bytes.WriteFloat(data);
        log("float", data);
        wrote();
    }

    public void addByteData(byte data)
    {
        bytes.WriteByte(data);
        log("byte", data);
        wrote();
    }

    public void addStringData(string data)
    {
        bytes.WriteUTF(data);
        log("string", data);
        wrote();
    }

    /// <summary>
    /// Raw bytes as they are, with no length in front (a packed body, for instance).
    /// </summary>
    public void addByteArray(byte[] data)
    {
        bytes.WriteBytes(data);
        log("bytes", data == null ? 0 : data.Length);
        wrote();
    }

    /// <summary>
    /// The payload, sized to what was written, with the head and the field log.
    /// </summary>
    public SocketLog createSendByteArray()
    {
        SocketLog sl = new SocketLog();
        sl.bytes = new ByteArray(bytes.getByte());
        sl.head = msgHead;
        sl.socketIndex = socketIndex;
        if (logs != null)
        {
            sl.info = logs.ToString();
        }
        return sl;
    }

    /// <summary>
    /// Empties the proxy for reuse.
    /// </summary>
    public void clear()
    {
        bytes.clear();
        msgHead = 0;
        socketIndex = 0;
        byte_total = 0;
        logs = null;
    }

    public override void Dispose()
    {
        clear();
    }
}

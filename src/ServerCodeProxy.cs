/// <summary>
/// Base of the C# message parsers (GameServerCode): each public method taking a ByteArray and
/// returning a SandySocketReceiveDataProxy parses the message of the same name
/// (ServerCodeCollection finds them by reflection). Parsing starts with the three header shorts;
/// the method then reads its body, or the error text when the error code is set.
/// </summary>
public class ServerCodeProxy
{
    /// <summary>
    /// 0 means no error; any other code is an error answer.
    /// </summary>
    public static bool isError(short code)
    {
        return code != 0;
    }

    public bool checkIsError(short code)
    {
        return isError(code);
    }

    /// <summary>
    /// A proxy (from the pool when SandyCore.byteArrayData_flag2 is on) over buf with the three
    /// header shorts read: msgHead, backCode, errorCode.
    /// </summary>
    public SandySocketReceiveDataProxy createSocketReceiveDataProxy(ByteArray buf)
    {
        SandySocketReceiveDataProxy d = null;
        if (SandyCore.byteArrayData_flag2 && SandySocketManager.cacheRecSockets.Count > 0)
        {
            d = SandySocketManager.cacheRecSockets[0] as SandySocketReceiveDataProxy;
            SandySocketManager.cacheRecSockets.RemoveAt(0);
            d.clear();
        }
        else
        {
            d = new SandySocketReceiveDataProxy();
        }
        d.setByteArray(buf);
        d.addShortData();
        d.addShortData();
        d.addShortData();
        return d;
    }

    /// <summary>
    /// An error answer may carry its text as the body: it is read when there is one.
    /// </summary>
    public void parserError(SandySocketReceiveDataProxy cp)
    {
        if (cp.bytesAvailable >= 2)
        {
            cp.addMutableString();
        }
        SandyDebug.socketLog("server error", cp.getMsgHead(), cp.getErrorCode(), cp.getItemData(3));
    }
}

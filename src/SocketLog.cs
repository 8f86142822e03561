/// <summary>
/// One built outgoing message (SandySocketSendDataProxy.createSendByteArray): the payload bytes to
/// frame and send, its message head, and, when SandySocketSendDataProxy.logEnabled is on, a readable
/// list of the fields written.
/// </summary>
public class SocketLog
{
    public ByteArray bytes;
    public short head;
    public int socketIndex;
    public string info = string.Empty;

    public SocketLog()
    {
    }

    public override string ToString()
    {
        return "socket " + head + " #" + socketIndex + " (" + (bytes == null ? 0 : bytes.GetCapacity()) + "b) " + info;
    }
}

/*
 * Writes length-prefixed packets, DES-encrypted when a key is set, to the SandySocketManager
 * socket using asynchronous sends. sendSocket frames each packet and starts the send. It keeps the
 * bytes and head in a StateObject2 so sendCallback can resend the same buffer. Dispose ends the
 * last send and closes its wait handle.
 */
using System;
using UnityEngine;
using System.Net.Sockets;

public class SocketSendThread : RalreLinMonoBehaviour
{
    public SandySocketManager socketMM;
    private IAsyncResult asRes;
    public DES des;
    public bool isChat = false;

	public SocketSendThread()
	{
    }
    public void sendSocket(ByteArray bytes, short head)
    {
        if (isDispose) return;
        if (!socketMM.clientSocket.Connected)
        {
            SandyDebug.LogWarning("socket not connect");
            return;
        }
        // Until a DES key is set, non-chat sockets send only head 1000; other messages are dropped
        // silently.
        if (head != 1000
            && !isChat
            && des == null)
        {
            return;
        }

        // The length prefix is the plain payload's capacity plus the header length, e.g. 20 +
        // headLen, computed before encryption.
        int c1 = bytes.GetCapacity() + ByteArrayBuffer.headLen;

        byte[] buf = encrypt(bytes,head);
        ByteArray bty_bf = new ByteArray(c1);

        // Frame layout: the int length first, then the payload bytes.
        bty_bf.WriteInt(c1);
        bty_bf.WriteBytes(buf);
        buf = bty_bf.ToArray();

        StateObject2 s2 = new StateObject2();
        s2.bty = buf;
        s2.head = head;
        
        try {
            asRes = socketMM.clientSocket.BeginSend(buf, 0, buf.Length,
                SocketFlags.None, sendCallback, s2);
        }
        catch(Exception e)
        {
            SandyDebug.LogWarning(e);
        }
    }

    private void sendCallback(IAsyncResult asyncSend)
    {
        // Resends the whole buffer only when the send reports not completed and the socket is
        // still connected.
        if (!asyncSend.IsCompleted)
        {
            trace("socket send error"
                ,(asyncSend.AsyncState as StateObject2).head
                );
            if (socketMM.clientSocket.Connected)
            {
                StateObject2 s2 = asyncSend.AsyncState as StateObject2;
                try {
                    asRes = socketMM.clientSocket.BeginSend(s2.bty, 0, s2.bty.Length,
                        SocketFlags.None, sendCallback, s2);
                }
                catch (Exception e)
                {
                    SandyDebug.LogWarning(e);
                }
            } 
        }
    }

    private byte[] encrypt(ByteArray b, short head)
    {
        if (des != null)
        {
            // With a key set the payload is DES-encrypted; otherwise the raw bytes are sent.
            return des.encrypt(b.getByte());
        }
        else
        {
            return b.getByte();
        }
    }

    public override void Dispose() {
        base.Dispose();
        try
        {
            // Exceptions from EndSend, such as when no send was started, are ignored.
            socketMM.clientSocket.EndSend(asRes);
        }
        catch (Exception) { }
        if (asRes != null)
        {
            try
            {
                asRes.AsyncWaitHandle.Close();
            }
            catch (Exception)
            {
            }
        }
        asRes = null;
    }
}

/// <summary>
/// Carries the framed buffer and the message head through the async send, so the callback can trace
/// or resend them.
/// </summary>
class StateObject2
{
    public byte[] bty;
    public short head;
}

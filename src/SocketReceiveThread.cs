using System;
using UnityEngine;
using System.Net.Sockets;


public class SocketReceiveThread : RalreLinMonoBehaviour
{
	/// <summary>
	/// Size in bytes of each receive; onFrame allocates a fresh array of this length for every
	/// BeginReceive.
	/// </summary>
	static int byteLenght = 2048;
    public SandySocketManager socketMM;
    public DES des = null;

    private static ByteArrayBuffer.logCallback ksy;
    private ByteArrayBuffer byteBuffer;
    private byte[] readData;
    private System.IAsyncResult asRes;
    public int randomId = 0;

    /// <summary>
    /// Queue of decrypted messages, filled from the socket callback thread by dispatchMsg and
    /// drained by checkHaveCeche, so every access is locked.
    /// </summary>
    private System.Collections.ArrayList buf_cache = new System.Collections.ArrayList();

    public SocketReceiveThread()
	{
    }
    private void dispatchMsg(ByteArray buf)
    {
        // Set as byteBuffer's msgCallback, so each message from byteBuffer is decrypted before it
        // is queued.
        lock (buf_cache)
            buf_cache.Add(decrypt(buf));
    }

    /// <summary>
    /// Removes and returns the oldest queued message, or null when the queue is empty.
    /// </summary>
    public ByteArray checkHaveCeche()
    {
        ByteArray buf = null;
        lock (buf_cache)
        if (buf_cache.Count > 0)
        {
            buf = buf_cache[0] as ByteArray;
            buf_cache.RemoveAt(0);
        }        
        return buf;
    }

    private ByteArray decrypt(ByteArray b)
    {
        if (des == null)
        {
            return b;
        }
        b.setByte(des.decrypt(b.getByte()));
        return b;
    }

    private void endReceive(IAsyncResult iar)
    {
        if (isDispose) return;
        StateObject s = ((StateObject)iar.AsyncState);
        Socket remote = s.workSocket;
        int recv = 0;
        // A failing EndReceive leaves recv at 0, so an error is handled the same way as a closed
        // connection.
        try { recv = remote.EndReceive(iar); } catch (Exception) { }
        // Zero bytes means the peer closed; the socket is closed and no further receive is
        // started, ending the loop.
        if (recv <= 0) { remote.Close(); return; }
        if (recv > 0)
        {
            ByteArray buf1 = ByteArrayBuffer.getByteArray(recv);
            // Only the recv bytes actually read are copied out of readData before byteBuffer gets
            // them.
            buf1.WriteBytes(readData, recv);
            byteBuffer.push(buf1);
        }
        // Starts the next receive, so one receive is pending at a time.
        onFrame();
    }
    public override void Dispose()
    {
        base.Dispose();
        try
        {
        	socketMM.clientSocket.EndReceive(asRes); 
        }
        catch (Exception)
        {}
        buf_cache.Clear();
        if (asRes != null) {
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

    void onFrame(params object[]args)
    {
        if (isDispose) return;
        if (!socketMM.isConneted())
        {
            return;
        }

        StateObject st = new StateObject();

        st.workSocket = socketMM.clientSocket;
        readData = new byte[byteLenght];
        asRes = socketMM.clientSocket.BeginReceive(readData, 0, readData.Length,
            SocketFlags.None, endReceive, st);
        
    }

	/// <summary>
	/// Creates byteBuffer and wires its callbacks before the first receive, since endReceive pushes
	/// into it.
	/// </summary>
	public void receiveSocket(){
        if (isDispose) return;
        if (byteBuffer == null)
        {
            byteBuffer = new ByteArrayBuffer();
            byteBuffer.msgCallback = dispatchMsg;
            byteBuffer.logCall = trace;
        }
        onFrame();
	}
}

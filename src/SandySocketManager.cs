using System;
using System.Collections;
using System.Net.Sockets;

/// <summary>
/// One TCP link (the main game socket or the chat socket). conn makes the link through
/// SocketConnThread (three tries); once it is up a SocketSendThread and a SocketReceiveThread work
/// on the socket. Every frame, on the main thread, the results of the socket threads are handled:
/// onCompleteEvent when connected, onReconnectEvent per retry, onErrorEvent when connecting failed,
/// onDisconnectEvent when a live link drops; each whole received message is parsed
/// (ServerCodeCollection) and handed to the model locator's receive command.
/// The main socket sends nothing but head 1000 until setKey gives the cipher key.
/// </summary>
public class SandySocketManager : RalreLinMonoBehaviour
{
    /// <summary>
    /// Cleared receive proxies for reuse (SandyCore.byteArrayData_flag2).
    /// </summary>
    public static ArrayList cacheRecSockets = new ArrayList();

    /// <summary>
    /// Cleared send proxies for reuse (SandyCore.byteArrayData_flag).
    /// </summary>
    public static ArrayList cacheSendSockets = new ArrayList();

    /// <summary>
    /// Messages handled per frame at most; the rest wait for the next frames.
    /// </summary>
    public static int maxMsgPerFrame = 50;

    public bool isMainSocket = false;
    public Socket clientSocket;

    private SocketConnThread connThread;
    private SocketSendThread sendThread;
    private SocketReceiveThread receiveThread;
    private RequestMessageQueue completeCall;
    private RequestMessageQueue reconnectCall;
    private RequestMessageQueue errorCall;
    private DES des;
    private string host;
    private int port;
    private int frameId = -1;
    private bool linked = false;

    public SandySocketManager()
    {
    }

    /// <summary>
    /// A send proxy with the header written: msg, the back code and the message number.
    /// </summary>
    public static SandySocketSendDataProxy getSocketSendData(short msg, short backCode)
    {
        SandySocketSendDataProxy d = null;
        if (SandyCore.byteArrayData_flag && cacheSendSockets.Count > 0)
        {
            d = cacheSendSockets[0] as SandySocketSendDataProxy;
            cacheSendSockets.RemoveAt(0);
            d.clear();
        }
        else
        {
            d = new SandySocketSendDataProxy();
        }
        d.addMsgHead(msg);
        d.addShortData(backCode);
        d.createIndex();
        return d;
    }

    public void conn(string url, int p)
    {
        if (isDispose)
        {
            return;
        }
        host = url;
        port = p;
        close(true);
        if (completeCall == null)
        {
            completeCall = new RequestMessageQueue(this);
            completeCall.name = "socketComplete";
            completeCall.queueFun = onConnComplete;
            reconnectCall = new RequestMessageQueue(this);
            reconnectCall.name = "socketReconnect";
            reconnectCall.queueFun = onConnRetry;
            errorCall = new RequestMessageQueue(this);
            errorCall.name = "socketError";
            errorCall.queueFun = onConnError;
        }
        if (frameId < 0)
        {
            frameId = addFrameListener(onFrame, "SandySocketManager");
            TimeManager.Instance().skipPause(frameId, true);
        }
        connThread = new SocketConnThread();
        connThread.socketMM = this;
        connThread.completeCall = completeCall;
        connThread.reconnectCall = reconnectCall;
        connThread.errorCall = errorCall;
        trace("socket conn", host, port, isMainSocket);
        connThread.connSocket(host, port);
    }

    /// <summary>
    /// Connects again to the last host and port.
    /// </summary>
    public void reconn()
    {
        if (string.IsNullOrEmpty(host))
        {
            return;
        }
        conn(host, port);
    }

    /// <summary>
    /// Closes the link. With clearMsg, connection results not handled yet are dropped too. The
    /// socket threads are disposed before the socket is closed (with clientSocket already null, so
    /// that they do not wait on it); a read still pending then ends on a disposed reader and is
    /// ignored. The cipher key goes with the link: a new link starts without one.
    /// </summary>
    public void close(bool clearMsg)
    {
        linked = false;
        des = null;
        if (clearMsg && completeCall != null)
        {
            completeCall.clear();
            reconnectCall.clear();
            errorCall.clear();
        }
        Socket s = clientSocket;
        clientSocket = null;
        if (receiveThread != null)
        {
            receiveThread.Dispose();
        }
        receiveThread = null;
        if (sendThread != null)
        {
            sendThread.Dispose();
        }
        sendThread = null;
        if (connThread != null)
        {
            connThread.Dispose();
        }
        connThread = null;
        if (s != null)
        {
            try
            {
                if (s.Connected)
                {
                    s.Shutdown(SocketShutdown.Both);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                s.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    public bool isConneted()
    {
        return clientSocket != null && clientSocket.Connected && linked;
    }

    /// <summary>
    /// From here on the payloads are ciphered both ways with this key (DES).
    /// </summary>
    public void setKey(byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
        {
            des = null;
        }
        else
        {
            des = new DES(bytes);
        }
        if (sendThread != null)
        {
            sendThread.des = des;
        }
        if (receiveThread != null)
        {
            receiveThread.des = des;
        }
    }

    /// <summary>
    /// Sends the proxy and keeps it for reuse. False when the link is not up.
    /// </summary>
    public bool sendDataProxy(SandySocketSendDataProxy d)
    {
        if (d == null)
        {
            return false;
        }
        if (!isConneted() || sendThread == null)
        {
            return false;
        }
        SocketLog sl = d.createSendByteArray();
        if (SandySocketSendDataProxy.logEnabled)
        {
            SandyDebug.socketLog("send", isMainSocket, sl);
        }
        sendThread.sendSocket(sl.bytes, sl.head);
        if (SandyCore.byteArrayData_flag)
        {
            d.clear();
            if (cacheSendSockets.IndexOf(d) == -1)
            {
                cacheSendSockets.Add(d);
            }
        }
        return true;
    }

    public void dispatchErrorEvent()
    {
        SandyEvent evt = new SandyEvent(SandyEventEnum.onErrorEvent);
        evt.target = this;
        dispatchEvent(evt);
    }

    private void onConnComplete(IRequestMessage f, object d)
    {
        if (isDispose)
        {
            return;
        }
        clientSocket = d as Socket;
        if (clientSocket == null)
        {
            return;
        }
        linked = true;
        sendThread = new SocketSendThread();
        sendThread.socketMM = this;
        sendThread.des = des;
        sendThread.isChat = !isMainSocket;
        receiveThread = new SocketReceiveThread();
        receiveThread.socketMM = this;
        receiveThread.des = des;
        receiveThread.receiveSocket();
        SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent);
        evt.target = this;
        dispatchEvent(evt);
    }

    private void onConnRetry(IRequestMessage f, object d)
    {
        SandyEvent evt = new SandyEvent(SandyEventEnum.onReconnectEvent, d);
        evt.target = this;
        dispatchEvent(evt);
    }

    private void onConnError(IRequestMessage f, object d)
    {
        trace("socket conn error", host, port, d is string ? d : string.Empty);
        dispatchErrorEvent();
    }

    private void onFrame(params object[] args)
    {
        if (isDispose)
        {
            return;
        }
        if (completeCall != null)
        {
            completeCall.Update();
            reconnectCall.Update();
            errorCall.Update();
        }
        if (receiveThread != null)
        {
            for (int i = 0; i < maxMsgPerFrame; i++)
            {
                ByteArray buf = receiveThread.checkHaveCeche();
                if (buf == null)
                {
                    break;
                }
                receiveMsg(buf);
                if (receiveThread == null)
                {
                    break;
                }
            }
        }
        if (linked && (clientSocket == null || !clientSocket.Connected))
        {
            linked = false;
            SandyEvent evt = new SandyEvent(SandyEventEnum.onDisconnectEvent);
            evt.target = this;
            dispatchEvent(evt);
        }
    }

    /// <summary>
    /// Parses one message and hands it to the receive command; the proxy goes back to the pool
    /// afterwards when pooling is on.
    /// </summary>
    private void receiveMsg(ByteArray buf)
    {
        short head = buf.PeekShort(0);
        string name = ServerCodeCollection.getCodeName(head);
        SandySocketReceiveDataProxy proxy = null;
        try
        {
            proxy = ServerCodeCollection.parser(name, buf);
        }
        catch (Exception e)
        {
            SandyDebug.LogError("socket parser error", head, name);
            SandyDebug.LogException(e);
            return;
        }
        if (proxy == null)
        {
            return;
        }
        if (SandyDebug.enabled)
        {
            SandyDebug.socketLog("receive", isMainSocket, head, name);
        }
        SandyModelLocator locator = SandyCore.instance.modelLocator;
        if (locator == null)
        {
            SandyDebug.LogWarning("socket message without model locator", head);
            return;
        }
        locator.getReceiveSocketDataCommand().receiveDataFromSocketEvent(new Notification(name, proxy), isMainSocket);
        if (SandyCore.byteArrayData_flag2)
        {
            proxy.clear();
            cacheRecSockets.Add(proxy);
        }
    }

    public override void Dispose()
    {
        if (isDispose)
        {
            return;
        }
        close(true);
        if (frameId >= 0)
        {
            removeFrameListener(frameId);
        }
        frameId = -1;
        base.Dispose();
    }
}

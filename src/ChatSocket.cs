/*
 * Wraps the secondary chat connection in a lazily created singleton that owns
 * SandyCore.chatSocketManager. connectChatSocket builds that manager once, marks it as not the
 * main socket and subscribes four handlers. Reconnect, close and dispose do nothing, and the
 * status query returns false, while the manager is null. Each handler repackages its socket event
 * as an app event, with the original event in data and false in data2, and sends it through
 * GameMain.
 */
using UnityEngine;
public class ChatSocket
{
	private static ChatSocket s_ChatSocket = null;
	private static int m_connChatSocket_n = 0;
    public ChatSocket()
    {
    }

    /// <summary>
    /// The first call creates the instance and later calls return that same object.
    /// </summary>
    public static ChatSocket Instance()
    {
        if (s_ChatSocket == null)
        {
            s_ChatSocket = new ChatSocket();
        }
        return s_ChatSocket;
    }
    /// <summary>
    /// 链接消息socket
    /// </summary>
    /// <param name="url"></param>
    /// <param name="port"></param>
    public void connectChatSocket(string url, int port)
    {
      // Listeners are added only when the manager is created, so repeated connect calls reuse it
      // without doubling the handlers, while conn runs on every call.
      if (SandyCore.chatSocketManager == null)
        {
            SandySocketManager socketManager = new SandySocketManager();
            socketManager.isMainSocket =false;
            SandyCore.chatSocketManager = socketManager;
            socketManager.addEventListener(SandyEventEnum.onErrorEvent, onGameSocketErrorHandle);
            socketManager.addEventListener(SandyEventEnum.onReconnectEvent, reconnGameSocketHandle);
            socketManager.addEventListener(SandyEventEnum.onCompleteEvent, connSuccessGameSocketHandle);
            socketManager.addEventListener(SandyEventEnum.onDisconnectEvent, onDisconnectGameSocketHandle);
        }
		SandyCore.chatSocketManager.conn(url,port);
    }
    /// <summary>
    /// 重连socket
    /// </summary>
    public void reconnectCharSocket()
    {
        if (SandyCore.chatSocketManager == null)
        {
            return;
        }
        // The existing connection is closed with close(true) before reconn is asked to connect
        // again.
        SandyCore.chatSocketManager.close(true);
        SandyCore.chatSocketManager.reconn();
    }
    /// <summary>
    /// 关闭socket
    /// </summary>
    public void closeChatSocket()
    {
        if (SandyCore.chatSocketManager == null)
        {
            return;
        }
        SandyCore.chatSocketManager.close(true);
        // Posts the disconnect app event directly, with data left null because no socket event
        // object exists for a manual close.
        onDisconnectGameSocketHandle(null);
    }
    //释放socket资源
    public void disposeChatSocket()
    {
        if (SandyCore.chatSocketManager == null)
        {
            return;
        }
        SandyCore.chatSocketManager.Dispose();
        // Clearing the field makes the next connectChatSocket build a fresh manager and register
        // the handlers again.
        SandyCore.chatSocketManager = null;
        onDisconnectGameSocketHandle(null);
    }
    /// <summary>
    /// 判断当前网络socket是否已经连接上
    /// </summary>
    /// <returns>true：已连接，false：已经断开链接</returns>
    public bool isChatSocketConnect()
    {
        if (SandyCore.chatSocketManager == null)
        {
            return false;
        }
        return SandyCore.chatSocketManager.isConneted();
    }
    /// <summary>
    /// 获得SocketManager对象
    /// </summary>
    /// <returns></returns>
    public SandySocketManager getChatSocket()
    {
        return SandyCore.chatSocketManager;
    }



    private void onGameSocketErrorHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetFaultEvent);
        tEvt.data = evt;
        // false in data2 marks the app event as coming from the chat socket; GameSocket sends the
        // same four event kinds with true.
        tEvt.data2 = false;
        GameMain.Instance().sendAppEvent(tEvt);
    }
    private void reconnGameSocketHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetRetryEvent);
        tEvt.data = evt;
        tEvt.data2 = false;
        GameMain.Instance().sendAppEvent(tEvt);
    }
    private void onDisconnectGameSocketHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetDisEvent);
        tEvt.data = evt;
        tEvt.data2 = false;
        GameMain.Instance().sendAppEvent(tEvt);
    }
    private void connSuccessGameSocketHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetSucEvent);
        tEvt.data = evt;
        tEvt.data2 = false;
        GameMain.Instance().sendAppEvent(tEvt);

    }
}

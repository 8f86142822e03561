/*
 * Bridges the main game connection and the application through a lazily created singleton that
 * owns SandyCore.mainSocketManager. connectGameSocket creates that manager once, flags it as the
 * main socket and subscribes four handlers. The other calls are no-ops, or report false, while the
 * field is null. Each handler forwards its socket event inside a new app event sent through
 * GameMain, with true in data2.
 */
using UnityEngine;
/// <summary>
/// 做应用层和网络模块之间的桥梁
/// </summary>
public class GameSocket
{
	private static GameSocket s_GameSocket = null;
    public GameSocket()
    {
    }

    /// <summary>
    /// The first call creates the instance and later calls return that same object.
    /// </summary>
    public static GameSocket Instance()
    {
        if (s_GameSocket == null)
        {
            s_GameSocket = new GameSocket();
        }
        return s_GameSocket;
    }
    /// <summary>
    /// 链接socket
    /// </summary>
    /// <param name="url"></param>
    /// <param name="port"></param>
    public void connectGameSocket(string url, int port)
    {
        // Handlers are attached only at creation, so calling connect again reuses the manager and
        // its subscriptions, while conn is issued every time.
        if (SandyCore.mainSocketManager == null)
        {
            SandySocketManager socketManager = new SandySocketManager();
            socketManager.isMainSocket =true;
            SandyCore.mainSocketManager = socketManager;
            socketManager.addEventListener(SandyEventEnum.onErrorEvent, onGameSocketErrorHandle);
            socketManager.addEventListener(SandyEventEnum.onReconnectEvent, reconnGameSocketHandle);
            socketManager.addEventListener(SandyEventEnum.onCompleteEvent, connSuccessGameSocketHandle);
            socketManager.addEventListener(SandyEventEnum.onDisconnectEvent, onDisconnectGameSocketHandle);
        }
		SandyCore.mainSocketManager.conn(url,port);
    }
    /// <summary>
    /// 重连socket
    /// </summary>
    public void reconnectGameSocket()
    {
        if (SandyCore.mainSocketManager == null)
        {
            return;
        }
        // The current connection is closed with close(true) first, and reconn then starts a new
        // attempt.
        SandyCore.mainSocketManager.close(true);
        SandyCore.mainSocketManager.reconn();
    }
    /// <summary>
    /// 关闭socket
    /// </summary>
    public void closeGameSocket()
    {
        if (SandyCore.mainSocketManager == null)
        {
            return;
        }
        SandyCore.mainSocketManager.close(true);
        // Sends the disconnect app event itself, with null data because a manual close has no
        // socket event object.
        onDisconnectGameSocketHandle(null);
    }
    //释放socket资源
    public void disposeGameSocket()
    {
        if (SandyCore.mainSocketManager == null)
        {
            return;
        }
        SandyCore.mainSocketManager.Dispose();
        // Nulling the field lets a later connectGameSocket create a new manager and subscribe the
        // handlers again.
        SandyCore.mainSocketManager = null;
        onDisconnectGameSocketHandle(null);
    }
    /// <summary>
    /// 判断当前网络socket是否已经连接上
    /// </summary>
    /// <returns>true：已连接，false：已经断开链接</returns>
    public bool isGameSocketConnect()
    {
        if (SandyCore.mainSocketManager == null)
        {
            return false;
        }
        return SandyCore.mainSocketManager.isConneted();
    }
    /// <summary>
    /// 获得SocketManager对象
    /// </summary>
    /// <returns></returns>
    public SandySocketManager getGameSocket()
    {
        return SandyCore.mainSocketManager;
    }



    private void onGameSocketErrorHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetFaultEvent);
        tEvt.data = evt;
        // true in data2 marks the app event as coming from the main socket; ChatSocket sends the
        // same four event kinds with false.
        tEvt.data2 = true;
        GameMain.Instance().sendAppEvent(tEvt);
    }
    private void reconnGameSocketHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetRetryEvent);
        tEvt.data = evt;
        tEvt.data2 = true;
        GameMain.Instance().sendAppEvent(tEvt);
    }
    private void onDisconnectGameSocketHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetDisEvent);
        tEvt.data = evt;
        tEvt.data2 = true;
        GameMain.Instance().sendAppEvent(tEvt);
    }
    private void connSuccessGameSocketHandle(SandyEvent evt)
    {
        SandyEvent tEvt = new SandyEvent(SandyEventEnum.connNetSucEvent);
        tEvt.data = evt;
        tEvt.data2 = true;
        GameMain.Instance().sendAppEvent(tEvt);

    }
}

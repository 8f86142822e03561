/*
 * Opens the TCP connection for SandySocketManager asynchronously, with up to three connect
 * attempts. connSocket resolves the host, creates an IPv4 or IPv6 socket and starts the first
 * attempt. connectCallback reports success on completeCall; on failure, retry posts a progress
 * string on reconnectCall and starts the next attempt. After three attempts errorCall receives the
 * closed socket. waitReconnect lets a caller block up to five seconds on the current attempt, and
 * Dispose tears the socket down.
 */
using System;
using UnityEngine;
using System.Net;
using System.Net.Sockets;

public class SocketConnThread : RalreLinMonoBehaviour,IRequestMessage
{
    public RequestMessageQueue reconnectCall;
    public RequestMessageQueue completeCall;
    public RequestMessageQueue errorCall;

    private IPAddress ipAddress;
    private IPEndPoint ipEndpoint;
    private IAsyncResult result;
    private Socket clientSocket;
    private string severURL;
    private int serverPort;
    private string reconnstr;
    private string connError;
    /// <summary>
    /// Attempts started so far; each connSocket resets it to 0.
    /// </summary>
    private int reconn_index = 0;

    public SandySocketManager socketMM;

	public SocketConnThread()
	{
	}

    public bool isConneted()
    {
        if (clientSocket == null) return false;
        return clientSocket.Connected;
    }

    public override void Dispose() {
        try
        {
            if (result != null)
            {
                // Closes the pending connect's wait handle. Failures are ignored so the socket
                // cleanup below still runs.
                result.AsyncWaitHandle.Close();
            }
        }
        catch (Exception)
        {
        }
        if (clientSocket != null)
        {
            try
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Close();
            }
            catch (Exception)
            {
            }            
        }
        // Clearing the socket makes a late connectCallback return without reporting anything.
        clientSocket = null;
        result = null;
    }

    public void connSocket(string _severURL, int _serverPort)
    {
        reconn_index = 0;
        severURL = _severURL;
        serverPort = _serverPort;        
        try
        {
            // A literal address is used as is. Anything else falls back to DNS, which takes the
            // first address returned.
            ipAddress = IPAddress.Parse(severURL);
        }
        catch (Exception)
        {
            try {
                ipAddress = Dns.GetHostAddresses(severURL)[0];
            }
            catch (System.Exception)
            {
                // Resolution failure goes straight to the manager, not through errorCall, and no
                // socket is created.
                socketMM.dispatchErrorEvent();
                return;
            }
        }
        trace("connect,",ipAddress,serverPort);
        ipEndpoint = new IPEndPoint(ipAddress, serverPort);
        try {
            // The socket family follows the resolved address, so an IPv6 address gets an IPv6
            // socket.
            if (ipAddress.AddressFamily != AddressFamily.InterNetworkV6) {
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                clientSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
        }
        catch (Exception e) {
            // If creation fails, clientSocket keeps its previous value; when that value is null,
            // reconnect returns without an attempt.
            SandyDebug.LogException(e);
        }
        
        reconnect();
    }

    private void reconnect()
    {
        if (clientSocket == null || clientSocket.Connected) return;
        // Attempts 1 to 3 raise reconn_index to 1, 2 and 3; a fourth call finds 3 and gives up.
        if (reconn_index >= 3)
        {
            connError = "server closed";
            try
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Close();
            }
            catch (Exception e)
            {
                SandyDebug.LogWarning(e);
            }
            // The socket passed on has already been shut down and closed.
            errorCall.push(new RequestMessage(this,clientSocket));
            return;
        }
        reconn_index += 1;
        try
        {
            result = clientSocket.BeginConnect(ipEndpoint, connectCallback, clientSocket);
        }
        catch (System.Exception ex)
        {
            SandyDebug.LogWarning(ex);
            // If BeginConnect throws, the exception text is reported as an error and no further
            // attempt is made.
            errorCall.push(new RequestMessage(this, ex.ToString()));
        }
    }

    public void waitReconnect()
    {
        if (result != null)
        {
            try{
                // Blocks the caller for up to 5000 ms. A timeout counts as a failed attempt and
                // starts the next one. A completed wait does nothing here, since connectCallback
                // handles the outcome.
                bool blnConn = result.AsyncWaitHandle.WaitOne(5000,true);
                if (!blnConn)
                {
                    retry();
                }                
            }
            catch (Exception e)
            {
                SandyDebug.LogWarning(e);
            }
        }
    }

    private void connectfault(IAsyncResult a)
    {

    }

    private void connectCallback(IAsyncResult asyncConnect)
    {
        if (clientSocket == null) return;
        try
        {
            // EndConnect throws when the attempt failed, which leads to retry.
            clientSocket.EndConnect(asyncConnect);
        }
        catch (Exception e)
        {
            SandyDebug.LogWarning(e);
            retry();
            return;
        }    
        trace("connectSuccess,",asyncConnect.IsCompleted);        
        completeCall.push(new RequestMessage(this,clientSocket));        
    }

    private void retry()
    {
        // Shows the attempts made so far, e.g. 1/3 after the first failure, because reconnect
        // increments the counter only afterwards.
        reconnstr = "重连(" + reconn_index + "/3)";
        reconnectCall.push(new RequestMessage(this, reconnstr));
        reconnect();
    }

}

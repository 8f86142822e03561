using System.Net.Sockets;

/// <summary>
/// State handed through one asynchronous socket read: the socket it reads from.
/// </summary>
public class StateObject
{
    public Socket workSocket = null;
}

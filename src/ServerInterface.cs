/*
 * Holds the short message-head ids used for keep-connect messages.
 */
using UnityEngine;
using SimpleJSON;

public class ServerInterface
{
	public static short keeyConnectMsg = 1004;
	public static short chat_keeyConnectMsg = 5005; 

	public ServerInterface()
	{
	}
}

/*
 * Holds network-check data, a list of URLs, a list of sockets and a nested NetCheckJsonData2 of
 * project, channel, user and server identifiers, and turns it into JSON with sandy.JsonSerializer.
 * All three members start as empty objects, so callers can add to them straight away without
 * checking for null.
 */
using System.Collections.Generic;

public class NetCheckJsonData
{
	private List<string> _url = new List<string>();
	public List<string> url {
		get{ return _url;}
		set{ _url=value;}
	}
	private List<string> _socket = new List<string>();
	public List<string> socket {
		get{ return _socket;}
		set{ _socket=value;}
	}
	
	private NetCheckJsonData2  _game = new NetCheckJsonData2();
	public NetCheckJsonData2 game {
		get{ return _game;}
		set{ _game=value;}
	}
	
	/// <summary>
	/// Creates a new serializer on each call and serializes the whole object, including the nested
	/// game data.
	/// </summary>
	public string Serialize() {
		sandy.IJsonSerializer serializer = new sandy.JsonSerializer();
		string json = serializer.Serialize(this);
		
		return json;
	}
}

/// <summary>
/// Every property is a plain string with no default, so it stays null until assigned.
/// </summary>
public class NetCheckJsonData2
{
	private string _projectId;
	public string projectId {
		get{ return _projectId;}
		set{ _projectId=value;}
	}
	
	private string _projectName;
	public string projectName {
		get{ return _projectName;}
		set{ _projectName=value;}
	}
	
	private string _projectVersion;
	public string projectVersion {
		get{ return _projectVersion;}
		set{ _projectVersion=value;}
	}
	
	private string _channelId;
	public string channelId {
		get{ return _channelId;}
		set{ _channelId=value;}
	}
	
	private string _channelVersion;
	public string channelVersion {
		get{ return _channelVersion;}
		set{ _channelVersion=value;}
	}
	
	private string _userId;
	public string userId {
		get{ return _userId;}
		set{ _userId=value;}
	}
	
	private string _serverId;
	public string serverId {
		get{ return _serverId;}
		set{ _serverId=value;}
	}
	
}

// Stand-in of the GCloud voice SDK's engine (GCloudVoiceEngine): plain, there is no voice service
// here. It holds what it is given and answers Init with NotAvailable, so it never becomes ready.
namespace gcloud_voice
{
	public class GCloudVoiceEngine : IGCloudVoice
	{
		public string AppId { get; private set; }
		public string OpenId { get; private set; }
		public string ServerInfo { get; private set; }
		public GCloudVoiceMode Mode { get; private set; }
		public bool IsInit { get; private set; }

		public int SetAppInfo(string appID, string openID)
		{
			AppId = appID;
			OpenId = openID;
			return (int)GCloudVoiceErr.Success;
		}

		public int SetServerInfo(string url)
		{
			ServerInfo = url;
			return (int)GCloudVoiceErr.Success;
		}

		public int Init()
		{
			IsInit = false;
			return (int)GCloudVoiceErr.NotAvailable;
		}

		public int SetMode(GCloudVoiceMode mode)
		{
			Mode = mode;
			return (int)GCloudVoiceErr.Success;
		}
	}
}

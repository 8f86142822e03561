// Stand-in of the GCloud voice SDK's IGCloudVoice (namespace gcloud_voice): the calls that
// GcloudVoiceManager makes on the engine. Each answers a GCloudVoiceErr as an int.
namespace gcloud_voice
{
	public interface IGCloudVoice
	{
		int SetAppInfo(string appID, string openID);
		int SetServerInfo(string url);
		int Init();
		int SetMode(GCloudVoiceMode mode);
	}
}

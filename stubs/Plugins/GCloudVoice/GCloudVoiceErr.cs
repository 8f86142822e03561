// Stand-in of the GCloud voice SDK's error codes: the ints that the IGCloudVoice calls answer here.
namespace gcloud_voice
{
	public enum GCloudVoiceErr
	{
		Success = 0,
		NotAvailable = 1,
	}
}

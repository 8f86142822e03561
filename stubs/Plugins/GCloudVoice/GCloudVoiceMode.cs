// Stand-in of the GCloud voice SDK's GCloudVoiceMode: the engine mode GcloudVoiceManager sets.
namespace gcloud_voice
{
	public enum GCloudVoiceMode
	{
		RealTime = 0,
	}
}

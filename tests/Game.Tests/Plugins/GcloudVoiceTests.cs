using gcloud_voice;
using Xunit;

// GcloudVoiceManager and gcloud_voice/GCloudVoice.cs on the GCloud voice stand-in: the engine holds
// what it is given and answers Init with NotAvailable.
public class GcloudVoiceTests
{
	[Fact]
	public void Manager_sets_up_the_engine_which_is_not_available()
	{
		// The first call starts the Java side through the JNI stand-in (the activity, its context and
		// the engine's Java instance are plain objects there) and keeps its engine.
		GcloudVoiceManager m = GcloudVoiceManager.getInstance();
		Assert.Same(m, GcloudVoiceManager.getInstance());
		var engine = Assert.IsType<GCloudVoiceEngine>(m.Voice);

		m.Init("app-1", "open-1", string.Empty);
		Assert.Equal("open-1", m.OpenId);
		Assert.Equal("app-1", engine.AppId);
		Assert.Equal("open-1", engine.OpenId);
		Assert.Null(engine.ServerInfo);            // an empty url leaves it unset
		Assert.Equal(GCloudVoiceMode.RealTime, engine.Mode);
		Assert.False(engine.IsInit);

		m.Init("app-1", "open-2", "udp://127.0.0.1:10001");
		Assert.Equal("udp://127.0.0.1:10001", engine.ServerInfo);
		Assert.Equal((int)GCloudVoiceErr.NotAvailable, m.Voice.Init());
		Assert.Equal((int)GCloudVoiceErr.Success, m.Voice.SetMode(GCloudVoiceMode.RealTime));
	}
}

/*
 * Holds one voice engine, taken at construction, behind a lazily created instance. Init sets the
 * app and open IDs and an optional server, then initialises the engine in real-time mode.
 */
using gcloud_voice;

public class GcloudVoiceManager
{
	IGCloudVoice m_voiceengine;
	bool isInit = false;
	static GcloudVoiceManager instance = null;
	string m_strOpenId = string.Empty;

	private GcloudVoiceManager()
    {
		m_voiceengine = GCloudVoice.GetEngine();
	}

	public static GcloudVoiceManager getInstance()
    {
		if (instance == null)
        {
			instance = new GcloudVoiceManager();
		}
		return instance;
	}

	public void Init(string appId, string openId, string url)
    {
		m_strOpenId = openId;
		int Code = m_voiceengine.SetAppInfo(appId, m_strOpenId);
        // An empty url leaves the engine's server setting unchanged.
        if(url != string.Empty)
            m_voiceengine.SetServerInfo(url);
        m_voiceengine.Init();
		m_voiceengine.SetMode(GCloudVoiceMode.RealTime);
	}

	public IGCloudVoice Voice
    {
		get
        {
			return m_voiceengine;
		}
	}

	/// <summary>
	/// Returns the ID stored by Init, or an empty string before Init has been called.
	/// </summary>
	public string OpenId
    {
		get
        {
			return m_strOpenId;
		}
	}
}

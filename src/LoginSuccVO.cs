/// <summary>
/// What the SDK hands back after a successful sign-in (SDK.OnLoginSuccess): the channel's app code
/// and key, the channel code, server version, ad code, the channel's user id and token, and the
/// player's unique ids on the channel. Lua reads it from the OnLoginSuccessEvent data.
/// </summary>
public class LoginSuccVO
{
    public string appCode;
    public string appKey;
    public string channelCode;
    public string serverVersion;
    public string adCode;
    public string userId;
    public string token;
    public string channelUid;
    public string channelPPort;

    public LoginSuccVO(string appCode, string appKey, string channelCode, string serverVersion, string adCode, string userId, string token, string channelUid, string channelPPort)
    {
        this.appCode = appCode;
        this.appKey = appKey;
        this.channelCode = channelCode;
        this.serverVersion = serverVersion;
        this.adCode = adCode;
        this.userId = userId;
        this.token = token;
        this.channelUid = channelUid;
        this.channelPPort = channelPPort;
    }
}

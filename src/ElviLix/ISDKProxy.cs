namespace ElviLix
{
    /// <summary>
    /// The native SDK as SDKProxyManager sees it. Send carries one JSON request
    /// {eventName, eventData}; answers come back later through SDK.proxyToGame. Get and Set read
    /// and write named values (device facts, role info). InitializeHandler answers false when the
    /// SDK is not there, and SDKProxyManager then falls back to SimpleSDK.
    /// </summary>
    public interface ISDKProxy
    {
        bool InitializeHandler();

        void FinalizeHandler();

        void Send(string strJson);

        string Get(string key);

        string Get(string key, string value);

        void Set(string key, string value);
    }
}

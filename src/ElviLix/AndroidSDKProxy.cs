using UnityEngine;

namespace ElviLix
{
    /// <summary>
    /// The C# side of the native SDK on Android: every call goes to the game's activity through
    /// JNI (the activity also carries the proxySetCallbackGameObjectName and proxyRefreshPicture
    /// calls that SDK makes). The activity answers requests by UnitySendMessage to the "sdk" object,
    /// which lands in SDK.proxyToGame. Off Android there is no activity, InitializeHandler answers
    /// false and SDKProxyManager uses SimpleSDK instead.
    /// </summary>
    public class AndroidSDKProxy : ISDKProxy
    {
        private AndroidJavaObject m_Activity;

        public bool InitializeHandler()
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                return false;
            }
            try
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                m_Activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (System.Exception e)
            {
                SandyDebug.LogException(e);
                m_Activity = null;
            }
            return m_Activity != null;
        }

        public void FinalizeHandler()
        {
            m_Activity = null;
        }

        public void Send(string strJson)
        {
            if (m_Activity == null)
            {
                return;
            }
            m_Activity.Call("proxySend", new object[] { strJson });
        }

        /// <summary>
        /// Never null: callers Trim, parse and compare the answer.
        /// </summary>
        public string Get(string key)
        {
            if (m_Activity == null)
            {
                return string.Empty;
            }
            string s = m_Activity.Call<string>("proxyGet", new object[] { key });
            return s == null ? string.Empty : s;
        }

        public string Get(string key, string value)
        {
            if (m_Activity == null)
            {
                return string.Empty;
            }
            string s = m_Activity.Call<string>("proxyGet", new object[] { key, value });
            return s == null ? string.Empty : s;
        }

        public void Set(string key, string value)
        {
            if (m_Activity == null)
            {
                return;
            }
            m_Activity.Call("proxySet", new object[] { key, value });
        }
    }
}

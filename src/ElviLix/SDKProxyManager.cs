/*
 * Keeps one SDK bridge for the whole process. Initialize creates a GameObject that survives scene
 * loads and picks a proxy: it tries AndroidSDKProxy first and falls back to SimpleSDK.Load() when
 * InitializeHandler returns false. Every other static method forwards to whichever proxy was
 * chosen.
 */
using UnityEngine;

namespace ElviLix
{
    public class SDKProxyManager : MonoBehaviour
    {
        public static GameObject go 
        {
            get
            {
                return m_GameObject;
            }
        }

        public static void Initialize()
        {
            // Repeat calls return early while the object exists, so the proxy is chosen only once.
            if (m_GameObject != null)
                return;
            m_GameObject = new GameObject("SDKProxyManager", typeof(SDKProxyManager));
            DontDestroyOnLoad(m_GameObject);
            m_SDKProxy = new AndroidSDKProxy();
            if (m_SDKProxy == null || m_SDKProxy.InitializeHandler() == false)
            {
                m_SDKProxy = SimpleSDK.Load();
                // The fallback's InitializeHandler result is not checked, so the fallback stays in
                // place whatever it returns.
                m_SDKProxy.InitializeHandler();
            }
        }

        public static void Deinitialize()
        {
            Destroy(m_GameObject);
            // Initialize must have run first, because m_SDKProxy is dereferenced here. Afterwards
            // m_SDKProxy is null, so Send, Get and Set throw NullReferenceException.
            m_SDKProxy.FinalizeHandler();
            m_SDKProxy = null;
        }

        public static void Send(JsonObject jsonMsg)
        {
            Send(jsonMsg.Serialize());
        }

        public static void Send(string strJson)
        {
            SandyDebug.Log("sdk send. strJson : ", strJson);
            m_SDKProxy.Send(strJson);
        }
        public static void FinalizeHandler()
        {
            m_SDKProxy.FinalizeHandler();
        }
        public static string Get(string key)
        {
            return m_SDKProxy.Get(key);
        }
        public static string Get(string key,string value)
        {
            return m_SDKProxy.Get(key,value);
        }
        public static void Set(string key,string value)
        {
            m_SDKProxy.Set(key,value);
        }
        private static GameObject m_GameObject;
        private static ISDKProxy m_SDKProxy;
    }

}

/*
 * Base for the report collectors. Each subclass names its own PlayerPrefs key and reads an on/off
 * switch from it when constructed. Each one builds a string dictionary, and Send wraps it as
 * eventName and eventData in a JsonObject for SDKProxyManager. Behaviour collectors go through
 * SendGameBehaviourEvent, which first pads the dictionary to a fixed key set. IsFirstLaunch keeps
 * a static, run-wide answer based on the stored app version.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace ElviLix
{
    public abstract class BaseCollection
    {
        /// <summary>
        /// Checked by each subclass Report before sending. Each constructor sets it from the stored
        /// preference, and SetSwitch changes it only when asked for immediate effect.
        /// </summary>
        protected bool bSwitch;

        protected abstract string GetPrefKey();

        /*----------------------------------------------------------------*/

        //立即影响[程序退出时生效]
        public void SetSwitch(bool isOpen, bool isImmediateEffect)
        {
            // Without immediate effect only the stored value changes; the live switch keeps its
            // value until a collector is built again and rereads the key.
            if (isImmediateEffect)
                bSwitch = isOpen;
            UnityEngine.PlayerPrefs.SetInt(GetPrefKey(), (isOpen ? 1 : 0));
        }

        /// <summary>
        /// Shared by all collections, so every one sees the same first-launch result for this run.
        /// </summary>
        private static int sLaunchStatus = 0;//0:未初始化 1:第一次初始化 2:非第一次启动

        //获取存储的配置项
        protected bool GetSwitchConf(bool defultValue)
        {
            // A missing key yields the default; any stored non-zero int counts as on, so 2 reads
            // as true.
            string key = GetPrefKey();
            if (!UnityEngine.PlayerPrefs.HasKey(key))
                return defultValue;
            return UnityEngine.PlayerPrefs.GetInt(key) == 0 ? false : true;
        }

        //判定是否第一次启动
        protected bool IsFirstLaunch()
        {
            // The first call per run decides. A stored version equal to Application.version means
            // not first (status 2). A missing key or another version, e.g. after an update, means
            // first (status 1) and records the current version. Later calls return the cached
            // answer without touching PlayerPrefs.
            if (sLaunchStatus == 0)
            {
                //1.是不是注入过
                if (UnityEngine.PlayerPrefs.HasKey(Collection.prefs_switch_isfirstlaunch))
                {
                    //2.是不是同一个版本号
                    string value = UnityEngine.PlayerPrefs.GetString(Collection.prefs_switch_isfirstlaunch, String.Empty);
                    if (value == UnityEngine.Application.version)
                    {
                        sLaunchStatus = 2;
                        return false;
                    }
                }
                sLaunchStatus = 1;
                UnityEngine.PlayerPrefs.SetString(Collection.prefs_switch_isfirstlaunch, UnityEngine.Application.version);
                return true;
            }
            else if (sLaunchStatus == 1)
            {
                return true;
            }
            return false;
        }

        protected void SendGameBehaviourEvent(string eventType, Dictionary<string, string> data)
        {
            // Mutates the caller's dictionary. eventType is always overwritten, and each standard
            // key absent from it is added as an empty string so every behaviour event carries the
            // same fields. Keys already present keep their values, even null.
            data["eventType"] = eventType;

            if (!data.ContainsKey("type"))
            {
                data["type"] = string.Empty;
            }

            if (!data.ContainsKey("moduleId"))
            {
                data["moduleId"] = string.Empty;
            }

            if (!data.ContainsKey("pageId"))
            {
                data["pageId"] = string.Empty;
            }

            if (!data.ContainsKey("buttonId"))
            {
                data["buttonId"] = string.Empty;
            }

            if (!data.ContainsKey("errorCode"))
            {
                data["errorCode"] = string.Empty;
            }

            if (!data.ContainsKey("errorInfo"))
            {
                data["errorInfo"] = string.Empty;
            }

            if (!data.ContainsKey("url"))
            {
                data["url"] = string.Empty;
            }

            if (!data.ContainsKey("extraParams"))
            {
                data["extraParams"] = string.Empty;
            }

            data["isMainLand"] = CollectionManager.GetIsMainLand();
            Send("collectGameBehaviour", data);
        }

        protected void Send(string eventName, Dictionary<string, string> data)
        {
            JsonObject jo = new JsonObject();
            jo["eventName"] = eventName;
            jo["eventData"] = data;
            SDKProxyManager.Send(jo);
        }
    }
}

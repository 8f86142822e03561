/*
 * Answers the game's SDK requests on this machine without any native code. Send parses each
 * request, picks an answer by eventName and has answer serialize it into m_Answers; Update then
 * takes one queued answer per frame and passes it to SDK.instance.proxyToGame. The queue is locked
 * because Send, answer, Update and FinalizeHandler all touch it. Get answers fixed keys from this
 * machine, PlayerPrefs and packaged version data, and any other key from the values stored by Set.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using UnityEngine;

namespace ElviLix
{
    /// <summary>
    /// The SDK used where the native one is absent (everywhere but the phone): a plain stand-in of
    /// the native SDK that lets the game boot and refuses everything that needs a real account or
    /// shop. Answers go to SDK.proxyToGame on the next frame, as the native side's UnitySendMessage
    /// does:
    /// - doInit: init success, so boot goes on;
    /// - doLogin: sign-in fails (CODE_ERROR); no user id or token is ever made;
    /// - doPay: unpaid (CODE_ERROR);
    /// - doShowRealNameRegister: unverified (CODE_REALNAME_UNAUTHOR);
    /// - doCheckObb: the data pack is not available (status -100, which leaves only quit);
    /// - photo, voice, recording, share and invite requests: failure;
    /// - everything else (reports, role info, splash, language...) is taken and not answered.
    /// Get answers plain facts of this machine; the channel code is the packaged PC value.
    /// </summary>
    public class SimpleSDK : MonoBehaviour, ISDKProxy
    {
        /// <summary>
        /// PlayerPrefs keys, so the saved game info and the first report time survive restarts.
        /// </summary>
        private const string gameInfoKey = "SimpleSDK_GameInfo";
        private const string firstReportTimeKey = "SimpleSDK_FirstReportTime";

        /// <summary>
        /// Serialized answers waiting for Update, oldest first; lock on this list before reading or
        /// changing it.
        /// </summary>
        private List<string> m_Answers = new List<string>();
        /// <summary>
        /// Values stored by Set; Get reads them only for keys its switch does not handle, so
        /// Set("DeviceID", x) does not change Get("DeviceID").
        /// </summary>
        private Dictionary<string, string> m_Values = new Dictionary<string, string>();

        /// <summary>
        /// Lives on the SDKProxyManager object, which survives scene loads.
        /// </summary>
        public static SimpleSDK Load()
        {
            GameObject go = SDKProxyManager.go;
            if (go == null)
            {
                // Without the manager's object, a new object of its own is made and kept across
                // scene loads.
                go = new GameObject("SimpleSDK");
                DontDestroyOnLoad(go);
            }
            // Looks for the component first, so repeated calls return the same component with the
            // same queue instead of adding a second one.
            SimpleSDK sdk = go.GetComponent<SimpleSDK>();
            if (sdk == null)
            {
                sdk = go.AddComponent<SimpleSDK>();
            }
            return sdk;
        }

        public bool InitializeHandler()
        {
            SandyDebug.Log("SimpleSDK InitializeHandler");
            // Always succeeds, so no further fallback is needed.
            return true;
        }

        public void FinalizeHandler()
        {
            lock (m_Answers)
            {
                // Answers still queued are dropped and never reach the game; values stored by Set
                // are kept.
                m_Answers.Clear();
            }
        }

        /// <summary>
        /// Answers queued by Send are handed to the game one per frame, in order.
        /// </summary>
        void Update()
        {
            string answer = null;
            lock (m_Answers)
            {
                // Only one answer is removed per frame; three queued answers take three frames.
                if (m_Answers.Count > 0)
                {
                    answer = m_Answers[0];
                    m_Answers.RemoveAt(0);
                }
            }
            // The answer is delivered after the lock is released, so proxyToGame does not run
            // while holding the queue.
            if (answer == null)
            {
                return;
            }
            if (SDK.instance == null)
            {
                // The answer has already been taken off the queue, so without an SDK object it is
                // lost, not retried.
                SandyDebug.LogWarning("SimpleSDK no sdk object for", answer);
                return;
            }
            SDK.instance.proxyToGame(answer);
        }

        public void Send(string strJson)
        {
            // Text that cannot be parsed gives an empty object, an empty eventName and the default
            // case, so no answer is queued.
            JsonObject req = new JsonObject(strJson);
            string eventName = req.GetString("eventName");
            switch (eventName)
            {
                case "doInit":
                    answer(ProxyEvent.SDK_INIT, ProxyEvent.CODE_SUCCESS, null, string.Empty);
                    break;
                case "doLogin":
                    answer(ProxyEvent.SDK_LOGIN, ProxyEvent.CODE_ERROR, null, "sign-in is not available");
                    break;
                case "doPay":
                    answer(ProxyEvent.SDK_PAY, ProxyEvent.CODE_ERROR, null, "payment is not available");
                    break;
                case "doShowRealNameRegister":
                    answer(ProxyEvent.SDK_REAL_NAME_REGISTER, ProxyEvent.CODE_REALNAME_UNAUTHOR, null, "real-name check is not available");
                    break;
                case "doCheckObb":
                    // The answer's code is success, and the refusal is carried inside obj, whose
                    // fields are all numeric strings.
                    JsonObject obb = new JsonObject();
                    obb["totalSize"] = "0";
                    obb["currentSize"] = "0";
                    obb["speed"] = "0";
                    obb["percent"] = "-100";
                    obb["status"] = "-100";
                    obb["code"] = "-100";
                    answer(ProxyEvent.SDK_CHECK_OBB, ProxyEvent.CODE_SUCCESS, obb, "data pack is not available");
                    break;
                case "doPickPhoto":
                // Both picker requests answer under the same event name.
                case "doPickPhotoWithCrop":
                    answer(ProxyEvent.SDK_PICK_IMAGE, ProxyEvent.CODE_ERROR, null, "photo picker is not available");
                    break;
                case "doMultiPickerPhoto":
                    answer(ProxyEvent.SDK_MULTI_PICK_IMAGE, ProxyEvent.CODE_ERROR, null, "photo picker is not available");
                    break;
                case "doShare":
                case "twitterShare":
                    answer(ProxyEvent.SDK_SHARE, ProxyEvent.CODE_ERROR, null, "share is not available");
                    break;
                case "faceBookShare":
                    answer(ProxyEvent.SDK_FB_SHARE_EVENT, ProxyEvent.CODE_ERROR, null, "share is not available");
                    break;
                case "doVoiceRecordStart":
                // Start and stop answer the same event, each with an errmsg object.
                case "doVoiceRecordStop":
                    answer(ProxyEvent.SDK_VOICE_RECORD, ProxyEvent.CODE_ERROR, voiceError(), "voice is not available");
                    break;
                case "doVoiceUpload":
                    answer(ProxyEvent.SDK_VOICE_UPLOAD, ProxyEvent.CODE_ERROR, voiceError(), "voice is not available");
                    break;
                case "doVoicePlay":
                    answer(ProxyEvent.SDK_VOICE_PLAY, ProxyEvent.CODE_ERROR, voiceError(), "voice is not available");
                    break;
                case "doVoiceTranslate":
                    answer(ProxyEvent.SDK_VOICE_TRANSLATE, ProxyEvent.CODE_ERROR, voiceError(), "voice is not available");
                    break;
                case "stopRecRecord":
                case "doUploadRecRecord":
                    answer(ProxyEvent.SDK_SAVE_REC, ProxyEvent.CODE_ERROR, null, "recording is not available");
                    break;
                case "doAwardInviteInfo":
                    answer(ProxyEvent.SDK_MOUSE_GET_INVITE_CODE, ProxyEvent.CODE_ERROR, null, "invite is not available");
                    break;
                case "doAwardInviteActive":
                    answer(ProxyEvent.SDK_MOUSE_ACTIVE_INVITE_CODE, ProxyEvent.CODE_ERROR, null, "invite is not available");
                    break;
                case "doAwardInviteRole":
                    answer(ProxyEvent.SDK_MOUSE_QUERY_ROLE_LIST, ProxyEvent.CODE_ERROR, null, "invite is not available");
                    break;
                case "saveGameInfo":
                    // A missing eventData or info gives an empty string, which is stored as is;
                    // Get("GameInfo") reads it back, and Save writes PlayerPrefs to disk at once.
                    PlayerPrefs.SetString(gameInfoKey, req.GetJsonObject("eventData").GetString("info"));
                    PlayerPrefs.Save();
                    break;
                default:
                    // Unknown requests queue no answer, so the game gets no answer for them.
                    break;
            }
        }

        private static JsonObject voiceError()
        {
            // A new object each call, so no two answers share one.
            JsonObject o = new JsonObject();
            o["errmsg"] = "voice is not available";
            return o;
        }

        /// <summary>
        /// Queues {eventName, eventData:{code, obj, msg}} for the next frame.
        /// </summary>
        private void answer(string eventName, string code, JsonObject obj, string msg)
        {
            JsonObject data = new JsonObject();
            data["code"] = code;
            // With no obj, the field is an empty string, not null or {}; e.g. a refused login
            // queues eventData {code: CODE_ERROR, obj: "", msg: "sign-in is not available"}.
            data["obj"] = obj == null ? (object)string.Empty : obj.m_dict;
            data["msg"] = msg;
            JsonObject ans = new JsonObject();
            ans["eventName"] = eventName;
            ans["eventData"] = data.m_dict;
            lock (m_Answers)
            {
                // The answer is serialized when queued, so later changes to obj do not alter it.
                m_Answers.Add(ans.Serialize());
            }
        }

        /// <summary>
        /// Never null. Values set through Set are read back; device facts are this machine's.
        /// </summary>
        public string Get(string key)
        {
            switch (key)
            {
                case "ChannelCode":
                    return SandyCore.packclientVersion.PC ?? string.Empty;
                case "ProjectId":
                    return SandyCore.packclientVersion.PRODUCTID ?? string.Empty;
                case "DeviceID":
                    // DeviceID and DeviceModel both report the machine name.
                    return System.Environment.MachineName;
                case "DeviceMac":
                    return getMac();
                case "DeviceModel":
                    return System.Environment.MachineName;
                case "SystemVersion":
                    return System.Environment.OSVersion.VersionString;
                case "VersionName":
                case "VersionCode":
                    // Both version keys give the same Application.version text.
                    return Application.version ?? string.Empty;
                case "IsEmulator":
                    return "false";
                case "SDAvailableSize":
                    return diskSize(true);
                case "SDTotalSize":
                    return diskSize(false);
                case "GameInfo":
                    return PlayerPrefs.GetString(gameInfoKey, string.Empty);
                case "FirstReportTime":
                    // The first call stores the current time from SandyTimeUtils.xDateSeconds;
                    // later calls, in this run or later ones, return that same stored value.
                    if (!PlayerPrefs.HasKey(firstReportTimeKey))
                    {
                        PlayerPrefs.SetString(firstReportTimeKey, SandyTimeUtils.xDateSeconds());
                        PlayerPrefs.Save();
                    }
                    return PlayerPrefs.GetString(firstReportTimeKey, string.Empty);
                case "RecRecordState":
                case "RecLastVideoDuration":
                case "RecLastVideoFileSize":
                case "RecUploadProgress":
                    // Every recording query reports "0".
                    return "0";
            }
            string v;
            // A stored null counts as missing, and any unknown key gives an empty string.
            if (m_Values.TryGetValue(key, out v) && v != null)
            {
                return v;
            }
            return string.Empty;
        }

        public string Get(string key, string value)
        {
            // The second argument is ignored.
            return Get(key);
        }

        public void Set(string key, string value)
        {
            // A later Set on the same key overwrites the value.
            m_Values[key] = value;
        }

        private static string getMac()
        {
            try
            {
                // Takes the first non-loopback interface whose address text is not empty;
                // PhysicalAddress.ToString gives hex digits without separators, such as
                // "001A2B3C4D5E".
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }
                    string mac = ni.GetPhysicalAddress().ToString();
                    if (!string.IsNullOrEmpty(mac))
                    {
                        return mac;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // No interfaces, or any error while reading them, gives an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Bytes free (or in all) on the drive that holds the cache folder, "0" when unknown.
        /// </summary>
        private static string diskSize(bool available)
        {
            try
            {
                // GetFullPath resolves a relative cache path before taking its root, e.g. "C:\" on
                // Windows or "/" on Unix; the size is written as a decimal byte count.
                string root = Path.GetPathRoot(Path.GetFullPath(SandyLuaUtil.getCachePath()));
                DriveInfo di = new DriveInfo(root);
                return (available ? di.AvailableFreeSpace : di.TotalSize).ToString();
            }
            catch (System.Exception)
            {
            }
            return "0";
        }
    }
}

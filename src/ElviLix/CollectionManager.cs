/*
 * Static entry point for data collection. Each collector is built lazily on first access and then
 * reused for the run. The constructor default (on for startup, exception and GAM; off for patch
 * and the four behaviour collectors) applies only when no switch is stored yet. The switch setters
 * forward to the matching collector, and SetFullCollectionSwitch turns a one-character level into
 * the four behaviour switches. The OnPatch helpers all fill fields on the single shared
 * PatchCollection and then call its Report with a stage code, so values left by one helper can
 * appear in the next report.
 */
using System;



namespace ElviLix
{
    public class CollectionManager
    {
        //本机早先时间
        private static string m_firstReportTime;

        //启动数据收集
        private static StartupCollection m_StartupCollection;
        /// <summary>
        /// Created with the switch on by default; the constructor reads the stored switch, so
        /// creating it is the point where a stored value takes effect.
        /// </summary>
        public static StartupCollection StartupCollection
        {
            get
            {
                if (m_StartupCollection == null)
                {
                    m_StartupCollection = new StartupCollection(true);
                }
                return m_StartupCollection;
            }
        }

        //热更新数据上报
        private static PatchCollection m_PatchCollection;
        /// <summary>
        /// Default off: patch reports go out only after a stored or immediate switch turns them on.
        /// </summary>
        public static PatchCollection PatchCollection
        {
            get
            {
                if (m_PatchCollection == null)
                {
                    m_PatchCollection = new PatchCollection(false);
                }
                return m_PatchCollection;
            }
        }

        //网络打点数据收集
        private static ExceptionCollection m_ExceptionCollection;
        /// <summary>
        /// Default on; reports network errors through its own doNetworkError event.
        /// </summary>
        public static ExceptionCollection ExceptionCollection
        {
            get
            {
                if (m_ExceptionCollection == null)
                {
                    m_ExceptionCollection = new ExceptionCollection(true);
                }
                return m_ExceptionCollection;
            }
        }

        //GAM数据收集
        private static GamCollection m_GamCollection;
        /// <summary>
        /// Default on; GAM status reports are sent unless a stored switch says otherwise.
        /// </summary>
        public static GamCollection GamCollection
        {
            get
            {
                if (m_GamCollection == null)
                {
                    m_GamCollection = new GamCollection(true);
                }
                return m_GamCollection;
            }
        }

        //关键点打点
        private static GameBehaviourStepCollection m_GameBehaviourStepCollection;
        /// <summary>
        /// The four behaviour collectors start off by default and are normally switched together by
        /// SetFullCollectionSwitch.
        /// </summary>
        public static GameBehaviourStepCollection GameBehaviourStepCollection
        {
            get
            {
                if (m_GameBehaviourStepCollection == null)
                {
                    m_GameBehaviourStepCollection = new GameBehaviourStepCollection(false);
                }
                return m_GameBehaviourStepCollection;
            }
        }

        //自定义事件收集
        private static GameBehaviourCustomCollection m_GameBehaviourCustomCollection;
        public static GameBehaviourCustomCollection GameBehaviourCustomCollection
        {
            get
            {
                if (m_GameBehaviourCustomCollection == null)
                {
                    m_GameBehaviourCustomCollection = new GameBehaviourCustomCollection(false);
                }
                return m_GameBehaviourCustomCollection;
            }
        }

        //事件异常打点
        private static GameBehaviourExceptionCollection m_GameBehaviourExceptionCollection;
        public static GameBehaviourExceptionCollection GameBehaviourExceptionCollection
        {
            get
            {
                if (m_GameBehaviourExceptionCollection == null)
                {
                    m_GameBehaviourExceptionCollection = new GameBehaviourExceptionCollection(false);
                }
                return m_GameBehaviourExceptionCollection;
            }
        }

        //全部打点
        private static GameBehaviourFullCollection m_GameBehaviourFullCollection;
        public static GameBehaviourFullCollection GameBehaviourFullCollection
        {
            get
            {
                if (m_GameBehaviourFullCollection == null)
                {
                    m_GameBehaviourFullCollection = new GameBehaviourFullCollection(false);
                }
                return m_GameBehaviourFullCollection;
            }
        }


        /// <summary>
        /// Asks SDKProxyManager for "FirstReportTime" and caches it; a null or empty answer is not
        /// cached, so the SDK is asked again on the next call.
        /// </summary>
        public static string GetFirstReportTime()
        {
            if (string.IsNullOrEmpty(m_firstReportTime))
            {
                m_firstReportTime = SDKProxyManager.Get("FirstReportTime");
            }
            return m_firstReportTime;
        }

        //是否开启数据收集启动统计
        public static void SetStartupCollectionSwitch(bool isOpen, bool isImmediateEffect)   //立即影响[程序退出时生效]
        {
            StartupCollection.SetSwitch(isOpen, isImmediateEffect);
        }

        public static void SetPatchCollectionSwitch(bool isOpen, bool isImmediateEffect) //是否开启数据收集热更新统计//立即影响[程序退出时生效]
        {
            PatchCollection.SetSwitch(isOpen, isImmediateEffect);
        }

        public static void SetExceptionCollectionSwitch(bool isOpen, bool isImmediateEffect) //是否开启网络异常收集//立即影响[程序退出时生效]
        {
            ExceptionCollection.SetSwitch(isOpen, isImmediateEffect);
        }

        public static void SetGamCollectionSwitch(bool isOpen, bool isImmediateEffect)      //是否开启GAM数据收集//立即影响[程序退出时生效]
        {
            GamCollection.SetSwitch(isOpen, isImmediateEffect);
        }

        //区分数据收集"关键点打点"、"自定义事件统计"、"全部上报"、"异常上报"
        public static void SetFullCollectionSwitch(string strSwitchConf)
        {
            // Null or empty config turns all four behaviour switches off in storage only; the
            // collectors already in use keep their current switches for the rest of the run.
            if (String.IsNullOrEmpty(strSwitchConf) || strSwitchConf.Length == 0)
            {
                GameBehaviourExceptionCollection.SetSwitch(false, false);
                GameBehaviourCustomCollection.SetSwitch(false, false);
                GameBehaviourFullCollection.SetSwitch(false, false);
                GameBehaviourStepCollection.SetSwitch(false, false);
                return;
            }

            // Only the first character counts, read as a number, so "3abc" gives 3. A non-digit
            // first character makes Convert.ToInt16 throw a FormatException.
            int mysw = Convert.ToInt16(strSwitchConf.Substring(0, 1));
            // Levels are cumulative and take effect at once: 1 enables exception, 2 adds custom
            // events, 3 adds full reporting, and 4 adds step reporting. Level 3, for example,
            // leaves only the step collector off. Any other value, such as 0 or 5, changes
            // nothing.
            switch (mysw)
            {
                case 1:
                    GameBehaviourExceptionCollection.SetSwitch(true, true);
                    GameBehaviourCustomCollection.SetSwitch(false, true);
                    GameBehaviourFullCollection.SetSwitch(false, true);
                    GameBehaviourStepCollection.SetSwitch(false, true);
                    break;
                case 2:
                    GameBehaviourExceptionCollection.SetSwitch(true, true);
                    GameBehaviourCustomCollection.SetSwitch(true, true);
                    GameBehaviourFullCollection.SetSwitch(false, true);
                    GameBehaviourStepCollection.SetSwitch(false, true);
                    break;
                case 3:
                    GameBehaviourExceptionCollection.SetSwitch(true, true);
                    GameBehaviourCustomCollection.SetSwitch(true, true);
                    GameBehaviourFullCollection.SetSwitch(true, true);
                    GameBehaviourStepCollection.SetSwitch(false, true);
                    break;
                case 4:
                    GameBehaviourExceptionCollection.SetSwitch(true, true);
                    GameBehaviourCustomCollection.SetSwitch(true, true);
                    GameBehaviourFullCollection.SetSwitch(true, true);
                    GameBehaviourStepCollection.SetSwitch(true, true);
                    break;

                default:
                    break;
            }
        }


        //确定是否要上报　渠道ID(在版本打包的时候决定)　是否其它合作
        public static string GetIsMainLand()
        {
            // Returns "1" only when SandyVer.code_name equals this exact value, otherwise "0". The
            // result is a string because it goes straight into report dictionaries as isMainLand.
            if (SandyVer.code_name == "APCG_cn_cn")
            {
                return "1";
            }
            return "0";
        }
        /*-------------------------------------------------------------------------*/

        //AB包下载开始
        public static void OnPatchDownloadStart(string strPatchId, string strPatchUrl)
        {
            // PatchCollection keeps all fields except ExtraParam after a report, so the id and url
            // set here are also sent by later helpers that do not set them, such as
            // OnPatchDownloadRetry.
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;
            PatchCollection.PatchId = strPatchId;
            PatchCollection.PatchUrl = strPatchUrl;

            PatchCollection.Report(PatchCollectionContants.patch_download_start);
        }

        //AB包下载失败
        public static void OnPatchDownloadError(string strPatchId, string strPatchUrl, string strErrInfo)
        {
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;
            PatchCollection.PatchId = strPatchId;
            PatchCollection.PatchUrl = strPatchUrl;
            // The error text goes into ExtraParam, not ErrorInfo, so it is sent under the
            // extraParams key.
            PatchCollection.ExtraParam = strErrInfo;

            PatchCollection.Report(PatchCollectionContants.patch_download_failed);
        }

        //AB包下载结束
        public static void OnPatchDownloadFinish(string strPatch, long nPatchSize, string strPatchUrl)
        {
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;
            PatchCollection.PatchId = strPatch;
            PatchCollection.PatchSize = nPatchSize;
            // Here the url is carried in ExtraParam, while PatchUrl keeps whatever an earlier
            // helper set.
            PatchCollection.ExtraParam = strPatchUrl;

            PatchCollection.Report(PatchCollectionContants.patch_download_finsh);
        }

        //AB包下载进度
        public static void OnPatchDownloadProgress(string strPatchId, long nPatchSize, string strSpeedInfo)
        {
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;
            PatchCollection.PatchId = strPatchId;
            PatchCollection.PatchSize = nPatchSize;
            // The speed text is sent under extraParams together with processState 2.
            PatchCollection.ExtraParam = strSpeedInfo;

            PatchCollection.Report(PatchCollectionContants.patch_download_speed);
        }

        //AB包CRC校验
        public static void OnPatchCrcValid(string strPatchId, string strExtraInfo)
        {
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;
            PatchCollection.PatchId = strPatchId;
            PatchCollection.ExtraParam = strExtraInfo;

            PatchCollection.Report(PatchCollectionContants.patch_crc_check);
        }

        //AB包断点续传
        public static void OnPatchDownloadFromBreakPoint(string strPatchId, long nStartBytes)
        {
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;
            PatchCollection.PatchId = strPatchId;
            // Records the resume offset as text, so 2048 becomes "StartBytes:2048".
            PatchCollection.ExtraParam = "StartBytes:" + nStartBytes.ToString();

            PatchCollection.Report(PatchCollectionContants.patch_breakpoint_start);
        }

        //AB包重试下载
        public static void OnPatchDownloadRetry()
        {
            // No id or url is set, so the report carries the patch id and url left by the last
            // helper that set them.
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;

            PatchCollection.Report(PatchCollectionContants.patch_download_retry);
        }

        //AB包线路切换
        public static void OnPatchDownloadSwitchLine()
        {
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;

            PatchCollection.Report(PatchCollectionContants.patch_line_switch);
        }

        //AB包升级成功
        public static void OnPatchInstallSuccess()
        {
            // Sent with processState 5; like retry and line switch, it reuses the earlier patch id
            // and url.
            PatchCollection.EventType = PatchCollectionContants.type_event_patch;

            PatchCollection.Report(PatchCollectionContants.patch_install_success);
        }
    }
}

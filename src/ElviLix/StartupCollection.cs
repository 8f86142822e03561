/*
 * Reports startup steps as collectGameStart events. Each carries the step id, plus startup type,
 * error info, extra value and error code set earlier through write-only properties, an
 * always-empty url, and the isMainLand flag.
 */
using System;
using System.Collections.Generic;

namespace ElviLix
{
    public class StartupCollection : BaseCollection
    {
        public StartupCollection(bool defultValue)
        {
            bSwitch = GetSwitchConf(defultValue);
        }

        protected override string GetPrefKey()
        {
            return Collection.prefs_switch_report_startup;
        }

        private int s_errorcode = 0;
        public int ErrorCode { set { s_errorcode = value; } }

        private string s_errorInfo = String.Empty;
        public string ErrorInfo { set { s_errorInfo = value; } }

        private string s_startUpType = String.Empty;
        public string StartUpType { set { s_startUpType = value; } }

        private string s_extra_param = String.Empty;
        public string ExtraParam { set { s_extra_param = value; } }

        public void Report(int eventId)
        {
            if (!bSwitch)
                return;

            // No field is reset after sending, so a value set for one step, such as an error code,
            // is repeated in every later step until it is set again.
            Dictionary<string, string> dy = new Dictionary<string, string>();
            dy["eventId"] = eventId.ToString();
            dy["startUpType"] = s_startUpType;
            dy["errorInfo"] = s_errorInfo;
            dy["url"] = String.Empty;
            dy["extraParams"] = s_extra_param;
            dy["errorCode"] = s_errorcode.ToString();
            dy["isMainLand"] = CollectionManager.GetIsMainLand();

            Send("collectGameStart", dy);
        }
    }   
}

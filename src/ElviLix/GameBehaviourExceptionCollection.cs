/*
 * Sends behaviour events of type "3" with the exception type string, error code, url, error info
 * and extra values. Each is set beforehand through write-only properties and reset after a sent
 * report.
 */
using System.Collections.Generic;


namespace ElviLix
{
    public class GameBehaviourExceptionCollection : BaseCollection
    {
        public GameBehaviourExceptionCollection(bool defultValue)
        {
            bSwitch = GetSwitchConf(defultValue);
        }

        protected override string GetPrefKey()
        {
            return Collection.prefs_switch_report_behaviour_exception;
        }

        private int s_errorcode = 0;
        public int ErrorCode { set { s_errorcode = value; } }

        /// <summary>
        /// Starts null, unlike the error code which starts at 0; until the first sent report resets
        /// it, a null url is passed through unchanged.
        /// </summary>
        private string s_url;
        public string ErrorUrl { set { s_url = value; } }

        private string s_errorinfo;
        public string ErrorInfo { set { s_errorinfo = value; } }

        private string s_extra_param;
        public string ExtraParam { set { s_extra_param = value; } }

        public void Report(string exectionType)
        {
            if (!bSwitch)
                return;

            Dictionary<string, string> dictdata = new Dictionary<string, string>();
            // The type is passed through as given, such as "81"; it is not checked against the
            // GameBehaviourExceptionContants values.
            dictdata["type"] = exectionType;
            dictdata["errorCode"] = s_errorcode.ToString();
            dictdata["url"] = s_url;
            dictdata["errorInfo"] = s_errorinfo;
            dictdata["extraParams"] = s_extra_param;

            SendGameBehaviourEvent("3", dictdata);

            s_errorcode = 0;
            s_url = string.Empty;
            s_errorinfo = string.Empty;
            s_extra_param = string.Empty;
        }
    }
}

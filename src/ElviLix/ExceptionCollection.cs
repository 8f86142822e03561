/*
 * Reports network errors as a doNetworkError event with code, info and url. The values are set
 * beforehand through write-only properties and reset to 0 and empty after each sent report.
 */
using System;
using System.Collections.Generic;


namespace ElviLix
{
    //在线热更 网络部分接口上报
    public class ExceptionCollection : BaseCollection
    {
        public ExceptionCollection(bool defultValue)
        {
            bSwitch = GetSwitchConf(defultValue);
        }

        protected override string GetPrefKey()
        {
            return Collection.prefs_switch_report_exception;
        }

        private int s_errorcode = 0;
        public int ErrorCode { set { s_errorcode = value; } }

        private string s_errorinfo = String.Empty;
        public string ErrorInfo { set { s_errorinfo = value; } }

        private string s_errorurl = String.Empty;
        public string ErrorUrl { set { s_errorurl = value; } }

        public void Report()
        {
            // When off, the method returns before the reset, so values set for a skipped report
            // stay for the next one.
            if (!bSwitch)
                return;

            Dictionary<string, string> dy = new Dictionary<string, string>();
            dy["errorCode"] = s_errorcode.ToString();
            dy["errorInfo"] = s_errorinfo;
            dy["errorUrl"] = s_errorurl;

            Send("doNetworkError", dy);

            s_errorcode = 0;
            s_errorinfo = string.Empty;
            s_errorurl = string.Empty;
        }
    }
}

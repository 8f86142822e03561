/*
 * Reports hot-update download stages as collectGameDownload events. Callers set fields through
 * write-only properties, then Report sends them with a stage code and the isMainLand flag from
 * CollectionManager.
 */
using System;
using System.Collections.Generic;


namespace ElviLix
{
    public class PatchCollection : BaseCollection
    {
        public PatchCollection(bool defultValue)
        {
            bSwitch = GetSwitchConf(defultValue);
        }

        protected override string GetPrefKey()
        {
            return Collection.prefs_switch_report_patch;
        }

        public long PatchSize { get; set; }

        private int s_event_type = 0;
        public int EventType { set { s_event_type = value; } }

        private int s_errorcode = 0;
        public int ErrorCode { set { s_errorcode = value; } }

        private string s_errorinfo = String.Empty;
        public string ErrorInfo { set { s_errorinfo = value; } }

        private string s_patch_id = String.Empty;
        public string PatchId { set { s_patch_id = value; } }

        private string s_url = String.Empty;
        public string PatchUrl { set { s_url = value; } }

        private string s_extra_param = String.Empty;
        public string ExtraParam { set { s_extra_param = value; } }


        public void Report(int processState)
        {
            // When off, nothing is sent and no field is reset.
            if (!bSwitch)
                return;

            Dictionary<string, string> dy = new Dictionary<string, string>();

            dy["eventType"] = s_event_type.ToString(); ;
            dy["processState"] = processState.ToString();
            dy["patchId"] = s_patch_id;
            dy["errorInfo"] = s_errorinfo;
            dy["url"] = s_url;
            dy["extraParams"] = s_extra_param;
            dy["errorCode"] = s_errorcode.ToString();
            dy["isMainLand"] = CollectionManager.GetIsMainLand();

            Send("collectGameDownload", dy);

            // Only the extra value is reset after a send. Event type, error code, error info,
            // patch id and url stay until set again, so a later report without them repeats the
            // previous values.
            s_extra_param = String.Empty;
        }
    }
}

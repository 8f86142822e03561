/*
 * Sends behaviour events of type "4" with the event id as pageId, an error code and an extra
 * value. After a sent report the code returns to 0 and the extra value to empty, while a skipped
 * report leaves them unchanged.
 */
using System;
using System.Collections.Generic;

namespace ElviLix
{
    public class GameBehaviourStepCollection : BaseCollection
    {
        public GameBehaviourStepCollection(bool defultValue)
        {
            bSwitch = GetSwitchConf(defultValue);
        }

        protected override string GetPrefKey()
        {
            return Collection.prefs_switch_report_behaviour_step;
        }

        private int s_errorcode = 0;
        public int ErrorCode { set { s_errorcode = value; } }

        /// <summary>
        /// Null before the first sent report, which then sends a null extraParams.
        /// </summary>
        private string s_extra_param;
        public string ExtraParam { set { s_extra_param = value; } }

        public void Report(int eventId)
        {
            if (!bSwitch)
                return;

            Dictionary<string, string> dictdata = new Dictionary<string, string>();
            dictdata["pageId"] = eventId.ToString();//    Ok 监控点ID     [命名规则] a:前期过程阶段（需上报的）b:中期过程阶段（需上报的）c:后期过程阶段（需上报的）
            dictdata["errorCode"] = s_errorcode.ToString();
            dictdata["extraParams"] = s_extra_param;

            SendGameBehaviourEvent("4", dictdata);

            s_errorcode = 0;
            s_extra_param = String.Empty;
        }
    }

}

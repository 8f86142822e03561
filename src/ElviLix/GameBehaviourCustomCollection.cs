/*
 * Sends behaviour events of type "2" with an event id in pageId, a funnel id, and module, button
 * and extra values set beforehand through write-only properties. Those three values are cleared
 * after each sent report.
 */
namespace ElviLix
{
    public class GameBehaviourCustomCollection : BaseCollection
    {
        public GameBehaviourCustomCollection(bool defultValue)
        {
            bSwitch = GetSwitchConf(defultValue);
        }

        protected override string GetPrefKey()
        {
            return Collection.prefs_switch_report_behaviour_customevent;
        }

        /// <summary>
        /// Null until the first sent report clears it. A null value is sent as is, since
        /// SendGameBehaviourEvent only fills absent keys.
        /// </summary>
        private string s_module_id;
        public string ModuleId { set { s_module_id = value; } }

        private string s_button_id;
        public string ButtonId { set { s_button_id = value; } }

        private string s_extra_param;
        public string ExtraParam { set { s_extra_param = value; } }


        public void Report(int eventId, string funnelId)
        {
            // When off, the method returns before clearing, so set values carry over.
            if (!bSwitch)
                return;

            System.Collections.Generic.Dictionary<string, string> dictdata = new System.Collections.Generic.Dictionary<string, string>();
            dictdata["pageId"] = eventId.ToString();//    Ok 监控点ID     [命名规则] a:前期过程阶段（需上报的）b:中期过程阶段（需上报的）c:后期过程阶段（需上报的）
            dictdata["funnel"] = funnelId;
            dictdata["moduleId"] = s_module_id;//    Ok       模块Id     [命名规则] A:前期模块（需上报的）B:中期模块（需上报的）C:后期模块（需上报的）
            dictdata["buttonId"] = s_button_id;//    OK       button id  [命名规则] A:前期按钮（需上报的）B:中期按钮（需上报的）C:后期按钮（需上报的）
            dictdata["extraParams"] = s_extra_param;//             其它 信息

            SendGameBehaviourEvent("2", dictdata);

            s_module_id = string.Empty;
            s_button_id = string.Empty;
            s_extra_param = string.Empty;
        }             
    }
}

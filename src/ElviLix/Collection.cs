/*
 * Holds the PlayerPrefs key names shared by the collectors: one switch key per collector, the
 * version key read and written by BaseCollection.IsFirstLaunch, and the key GamCollection uses to
 * store the highest reported status.
 */
namespace ElviLix
{
    public class Collection
    {
        /// <summary>
        /// Stores an int; GamCollection reads it while its cached id is 0 and writes each new
        /// higher status, so the value survives restarts.
        /// </summary>
        public static string prefs_gam_report_localid = "prefs_gam_report_localid";                         //gam通知时使用的localId
        public static string prefs_switch_all_collection = "prefs_switch_all_collection";                   //用于标识总配置开关不存在默认开启（必须存在）//创建时 与 Startup收集一起使用
        public static string prefs_switch_report_startup = "prefs_switch_report_startup";                   //用于标识启动阶段开启收集
        public static string prefs_switch_report_patch = "prefs_switch_report_patch";                       //用于标识Patch阶段开启收集
        public static string prefs_switch_report_exception = "prefs_switch_report_exception";               //用于标识异常收集开启收集
        public static string prefs_switch_report_gam = "prefs_switch_report_gam";                           //用于标识游戏进入阶段通知模式开关
        public static string prefs_switch_report_behaviour_step = "prefs_switch_report_behaviour_step";     //用于标识关键点上报开关
        public static string prefs_switch_report_behaviour_full = "prefs_switch_report_behaviour_full";     //用于标识全部上报开关
        public static string prefs_switch_report_behaviour_exception = "prefs_switch_report_behaviour_exception";   //用于标识游戏监控行为 异常开关
        public static string prefs_switch_report_behaviour_customevent = "prefs_switch_report_behaviour_customevent";   //用于标识游戏监控行为 其它事件上报开关
        public static string prefs_switch_isfirstlaunch = "prefs_switch_isfirstlaunch";                     //用于标识游戏重新安装过
    }
}

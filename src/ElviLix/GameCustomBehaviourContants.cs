namespace ElviLix
{
    /// <summary>
    /// Event ids for custom behaviour reports; strings, unlike the int ids elsewhere.
    /// </summary>
    public class GameCustomBehaviourContants
    {
        public static string beh_changeLine = "1";              //用户修改服务器
        public static string beh_downPKG = "2";                 //游戏热更新 下载反馈
        public static string beh_downPKG_error = "3";                 //第一次打开游戏 下载热更新失败 反馈 
                                                                      // 如果成功的beh_downPKG中的errorcode改为空
        public static string beh_parserPKG_finish = "4";        //游戏热更新 下载反馈

        public static string beh_start_parserPKG_finish = "5";        //游戏启动过程热更新包解压前

        //--------------------------
        //热更新 + Loading 阶段上报

        //用于统计客户端渠道服拉取ServerList地址部分情况 网络质量是否正常
        public static readonly string start_download_server_list = "10";//开始下载serverlist
        public static readonly string download_succ_server_list = "11"; //下载serverlist成功
        public static readonly string download_fail_server_list = "12"; //下载serverlist失败
    }
}

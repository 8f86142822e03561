/*
 * Holds two public static event ids, 1 and 10; neither is readonly.
 */
namespace ElviLix
{
    //上线消息收集
    public class GameCustomBehaviourEventContants
    {
        public static int behEvt_enterGame = 1; //进入游戏

        public static int behEvt_downloadServerList = 10;       //清数据前 下载服务列表
    }
}

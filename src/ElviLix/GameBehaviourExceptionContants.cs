/*
 * Internal table of exception type codes, kept as strings so the leading zero of "01" and "02"
 * survives as text.
 */
namespace ElviLix
{
    class GameBehaviourExceptionContants
    {
        public static string type_exec_server      = "01";//服务器异常错误
        public static string type_exec_active      = "02";//激活时发生的错误

        public static string type_exec_bugly       = "80";//Lua执行异常 在Serclpse场景开始时，如果检测到上一次闪退时存在Lua代码异常，则上报Bugly的最新4条信息

        public static string type_exec_intedace    = "81";//游戏功能性接口异常 请求公告或充值等游戏功能时发生接口调用异常或服务端返回数据异常
        public static string type_exec_gameserver  = "82";//进入界面后，断开与服务器连接
        public static string type_exec_staticres   = "83";//进入界面后，静态资源下载失败或则解压失败
    }
}

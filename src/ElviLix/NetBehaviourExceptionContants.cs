/*
 * Integer codes for network failure sources: 1 to 6 name request kinds, and 7 and 8 name timeouts.
 * The fields are static but not readonly, so any code can reassign them.
 */
namespace ElviLix
{
    public class NetBehaviourExceptionContants
    {
        public static int net_first_request = 1; //第一次热更新，getHttp请求
        public static int net_cdn_request = 2;
        public static int net_http_request = 3;
        public static int net_socket_request = 4;
        public static int net_upload_request = 5;
        public static int net_login_request = 6;

        public static int net_login_timeout = 7;                             //登录超时
        public static int net_socket_timeout = 8;                            //Socket超时
    }
}

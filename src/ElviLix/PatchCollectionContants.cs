/*
 * Internal codes for patch reporting. It holds event types for PatchCollection.EventType, the
 * patchId used for the patches.xml config itself, two config error codes, and the stage codes 1 to
 * 9 that CollectionManager passes to PatchCollection.Report as processState.
 */
namespace ElviLix
{
    class PatchCollectionContants
    {
        //热更新包级别
        public static readonly int type_event_patch = 1;
        public static readonly int type_event_wholepackage = 2;

        //热更新配置文件 patches.xml 的patchId值
        public static readonly string patches_xml_type_id = "-1";

        public static readonly int patch_xml_parse_error = 100;              //补丁配置解析失败
        public static readonly int patch_xm_request_error = 101;             //补丁配置请求错误

        /// <summary>
        /// These values are identifiers sent as processState text, so patch_download_failed becomes
        /// "9".
        /// </summary>
        public static readonly int patch_download_start = 1;                 //热更包，下载开始
        public static readonly int patch_download_speed = 2;                 //热更包，最新下载速度
        public static readonly int patch_download_finsh = 3;                 //热更包，下载完成
        public static readonly int patch_crc_check = 4;                      //热更包，crc校验结果
        public static readonly int patch_install_success = 5;                //热更包，更新成功
        public static readonly int patch_breakpoint_start = 6;               //热更包，使用断点续传
        public static readonly int patch_line_switch = 7;                    //热更包，线路切换
        public static readonly int patch_download_retry = 8;                 //热更包，重新下载
        public static readonly int patch_download_failed = 9;                //热更包，下载失败
    }
}

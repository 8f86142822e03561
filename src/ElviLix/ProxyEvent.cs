/*
 * Holds only string constants, matched by value against the SDK's answers, and one check that
 * turns an answer code into a yes or no.
 */
namespace ElviLix
{
    /// <summary>
    /// Names of the answers that the native SDK sends to SDK.proxyToGame ({eventName,
    /// eventData:{code, obj, msg}}) and the codes they carry. A code is a success when it equals
    /// CODE_SUCCESS; CODE_ERROR and CODE_CANCEL are the failures the game tells apart, and the three
    /// real-name codes answer SDK_REAL_NAME_REGISTER.
    /// </summary>
    public class ProxyEvent
    {
        /// <summary>
        /// These are const, so their values are built into each calling assembly at compile time;
        /// changing one means rebuilding every caller.
        /// </summary>
        public const string SDK_INIT = "sdk_init";
        public const string SDK_LOGIN = "sdk_login";
        public const string SDK_LOGIN_NO_DATA = "sdk_login_no_data";
        public const string SDK_LOGOUT = "sdk_logout";
        public const string SDK_REGISTER = "sdk_register";
        public const string SDK_PAY = "sdk_pay";
        public const string SDK_REPAIR_PAY = "sdk_repair_pay";
        public const string SDK_SHARE = "sdk_share";
        public const string SDK_FB_SHARE_EVENT = "sdk_fb_share";
        public const string SDK_PICK_IMAGE = "sdk_pick_image";
        public const string SDK_MULTI_PICK_IMAGE = "sdk_multi_pick_image";
        public const string SDK_REAL_NAME_REGISTER = "sdk_real_name_register";
        public const string SDK_VOICE_RECORD = "sdk_voice_record";
        public const string SDK_VOICE_UPLOAD = "sdk_voice_upload";
        public const string SDK_VOICE_PLAY = "sdk_voice_play";
        public const string SDK_VOICE_TRANSLATE = "sdk_voice_translate";
        public const string SDK_SAVE_REC = "sdk_save_rec";
        public const string SDK_CHECK_OBB = "sdk_check_obb";
        /// <summary>
        /// Only the string values travel between game and SDK; identifier parts such as MOUSE or
        /// FOREIGN never appear in them.
        /// </summary>
        public const string SDK_MOUSE_GET_INVITE_CODE = "sdk_get_invite_code";
        public const string SDK_MOUSE_ACTIVE_INVITE_CODE = "sdk_active_invite_code";
        public const string SDK_MOUSE_QUERY_ROLE_LIST = "sdk_query_role_list";
        public const string SDK_FOREIGN_GAME_AREA_INFO = "sdk_game_area_info";
        public const string SDK_FOREIGN_FB_LOGIN_CALLBACK = "sdk_fb_login";
        public const string SDK_DO_NAVER_BIND = "sdk_naver_bind";
        public const string SDK_DO_QUERY_NAVER_BIND_STATUS = "sdk_query_naver_bind_status";
        public const string SDK_DO_OPEN_CAFA_FORUM = "sdk_open_cafe_forum";
        public const string SDK_SEND_SERVER_INFO = "sdk_send_server_info";

        /// <summary>
        /// Codes are kept as text, not numbers, so "00" or " 0" is not a success.
        /// </summary>
        public const string CODE_SUCCESS = "0";
        public const string CODE_ERROR = "-1";
        public const string CODE_CANCEL = "-2";
        /// <summary>
        /// These three codes are not CODE_SUCCESS, so IsSuccess is false for every real-name
        /// answer, even an adult one.
        /// </summary>
        public const string CODE_REALNAME_ADULT = "100";
        public const string CODE_REALNAME_NONAGE = "101";
        public const string CODE_REALNAME_UNAUTHOR = "102";

        public static bool IsSuccess(string code)
        {
            // String equality compares the text itself, so a null or missing code is false, and so
            // is "-1", "-2" or "100".
            return code == CODE_SUCCESS;
        }
    }
}

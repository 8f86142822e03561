/*
 * Internal list of startup step ids, each a readonly int. They are grouped from local config and
 * Lua unpacking through SDK init, update checks, patch download and unpacking, login bulletins,
 * SDK and proxy login, role creation, and entering the game at 500.
 */
namespace ElviLix
{
    class StartupContants
    {
        /// <summary>
        /// Ids mostly step by ten, leaving room for other steps; inserted steps take spare values,
        /// such as SDK init at 75 to 77 between 70 and 80.
        /// </summary>
        public static readonly int before_load_app_conf = 10;     //读取本地配置
        public static readonly int after_load_app_conf = 20;      //读取本地配置成功
        public static readonly int start_unzip_lua = 30;          //开始解压lua

        public static readonly int request_client_conf_json = 40;  //请求客户端配置
        /// <summary>
        /// For config requests the fail id comes before the success id (50 then 60, 110 then 120,
        /// 280 then 290). For SDK and proxy login, success comes first (330 then 340, 360 then
        /// 370).
        /// </summary>
        public static readonly int load_fail_client_conf_json = 50;//请求客户端配置 失败
        public static readonly int load_succ_client_conf_json = 60;//请求客户端配置 成功
        public static readonly int parse_succ_client_conf_json = 70;//解析热更配置 成功

        public static readonly int sdk_init = 75;                   //开始SDK初始化
        public static readonly int sdk_init_fail = 76;              //开始SDK初始化失败
        public static readonly int sdk_init_succ = 77;              //开始SDK初始化成功

        public static readonly int check_app_is_need_update = 80;   //判断 app 是否需要强更整包

        public static readonly int show_fore_update_dialog = 90;    //显示是否整包强更界面


        public static readonly int before_request_patches_xml = 100;    //请求热更配置
        public static readonly int load_fail_patches_xml = 110;         //请求热更配置失败
        public static readonly int load_succ_patches_xml = 120;         //请求热更配置成功
        public static readonly int parse_succ_patches_xml = 130;        //解析热更配置成功

        public static readonly int show_hot_update_dialog = 140;        //显示是否热更界面

        public static readonly int start_download_patches = 150;        //开始下载热更文件
        public static readonly int download_fail_patches = 160;         //下载热更文件失败
        /// <summary>
        /// 161 marks a second kind of download failure next to 160, and 171 to 173 a Lua download
        /// sequence before unpacking starts at 175.
        /// </summary>
        public static readonly int download_fail_patches_1 = 161;       //下载拆分画面包失败
        public static readonly int download_succ_patches = 170;         //下载热更文件成功
        public static readonly int start_load_lua_code = 171;           //开始下载 大厅＋资源 lua文件
        public static readonly int load_fail_lua_code = 172;            //下载大厅＋资源lua文件失败
        public static readonly int load_succ_lua_code = 173;            //下载大厅＋资源lua文件成功
        public static readonly int start_parse_patches = 175;           //开始解压热更文件

        public static readonly int parse_succ_patches = 180;            //解压热更文件成功

        /// <summary>
        /// No ids are defined between 180 and 220, or between 220 and 260.
        /// </summary>
        public static readonly int before_switch_login_ui = 220;        //切换到选择服务器界面
        public static readonly int enter_select_server_ui = 260;        //进入选择服务器界面

        public static readonly int request_login_bulletin_conf = 270;   //请求登录公告配置
        public static readonly int load_fail_login_bulletin_conf = 280; //请求登陆公告配置失败
        public static readonly int load_succ_login_bulletin_conf = 290; //请求登陆公告配置成功
        public static readonly int parse_login_bulletin_conf = 300;     //解析登陆公告配置      
        public static readonly int show_login_bulletin = 310;           //显示登陆公告配置 

        public static readonly int call_sdk_login = 320;                //调用SDK登录
        public static readonly int sdk_login_succ = 330;                //SDK登录成功
        public static readonly int sdk_login_fail = 340;                //SDK登录失败

        public static readonly int start_login_web_proxy = 350;         //开始调用http代理服务登陆
        public static readonly int login_web_proxy_succ = 360;          //http代理服务登陆成功
        public static readonly int login_web_proxy_fail = 370;          //http代理服务登陆失败

        public static readonly int before_switch_create_role_ui = 380;  //切换到选择角色界面

        /// <summary>
        /// Role creation runs from 380 to 430, with 420 for success and 430 for failure.
        /// </summary>
        public static readonly int before_choose_job = 390;             //选择职业
        public static readonly int before_input_role_name = 400;       //进行角色信息输入

        public static readonly int ready_click_enter_game_btn = 410;    //创建角色按钮被点击
        public static readonly int create_role_succ = 420;              //创建角色成功
        public static readonly int create_role_fail = 430;              //创建角色失败

        /// <summary>
        /// 500 is the largest id, leaving a gap above 430 where no step is defined.
        /// </summary>
        public static readonly int enter_game = 500;                    //进入游戏
    }
}

/*
 * Holds build-wide constants for the release region and resolves the UI and SDK language from
 * code_name. getLang computes the language once and caches it in lan_v, and setLang both updates
 * that cache and persists it to PlayerPrefs.
 */
using UnityEngine;

public class SandyVer
{
    public static string soundPKG_url = "http://cdn.example/APCG_cn_cn/voicepkg";
    public static int isInter = 1;
    public static int checkOBB = 3;

    public static string code_name = "APCG_tw_tw";//20150525功能确认，瞬间复制到台服

    public static int logRec = 0;

    //## 通用
    public static string report_url = "http://report.example/collect/game/mobileConfig.do";
    public static string updatelog_url = "http://logupload.example/api/upload";
    public static string pfcode = "mys_appstore";
    public static string reportVersion = "1.0.1";
    public static string productid = "30";
    public static string productName = "熹妃Q傳";
    public static string res_v = string.Empty;


    private static readonly string app_default_language_key = "app_default_language_key";
    private static string lan_v = null;
    public static string getBuglyId()
    {
        return "YOUR_BUGLY_APP_ID";
    }

    /// <summary>
    /// Only one code_name consults a saved language: PlayerPrefs first, and if that is empty the
    /// system language picks cn for either Chinese variant or en otherwise, saved through setLang.
    /// Other code names resolve to an empty string, cached like any other result.
    /// </summary>
    public static string getLang()
    {
        if (lan_v == null)
        {
            if (code_name == "APCG_us_cn")
            {
                string db_lan = PlayerPrefs.GetString(app_default_language_key);
                if (string.IsNullOrEmpty(db_lan))
                {

                    if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
                        setLang("cn");
                    else
                        setLang("en");
                }
                else
                {
                    lan_v = db_lan;
                }

            }
            else
            {
                lan_v = string.Empty;
            }
        }
        return lan_v;
    }
    public static void setLang(string strLanguage)
    {
        lan_v = strLanguage;
        // Save writes the choice to disk at once instead of waiting for the application to quit.
        PlayerPrefs.SetString(app_default_language_key, lan_v);
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Maps code_name to a short language tag; with the default code_name this returns tw, and
    /// unrecognised names return an empty string.
    /// </summary>
    public static string getSDKLanguage()
    {
        if (code_name == "APCG_us_cn")
        {
            return getLang();
        }
        else if (code_name == "APCG_cn_cn")
        {
            return "cn";
        }
        else if (code_name == "APCG_kr_kr")
        {
            return "kr";
        }
        else if (code_name == "APCG_tw_tw")
        {
            return "tw";
        }
        else if (code_name == "APCG_ja_jp")
        {
            return "jp";
        }
        else if (code_name == "APCG_vn_vn")
        {
            return "vn";
        }
        return string.Empty;
    }

    public static bool luaFromEXP = true;
}

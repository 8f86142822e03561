/*
 * Holds the app's version and client configuration. parser reads attributes of the AppConfig XML
 * element into fields, and parserJson reads the client configuration JSON, switches URLs to https
 * when open_https is 1, builds service URLs and sets global flags on other classes from the
 * func_open number list. Both keep their raw input in cachexml; getXML reloads that text as XML,
 * overwrites the version attributes with current field values, and the write methods pass the
 * result to VersionControl.write. check_app_version compares this instance's APPVERSION with
 * another instance's app_version, and isOpen answers lookups against a set built once from
 * func_open.
 */
using UnityEngine;
using System.Xml;
using SimpleJSON;
using UnityEngine.UI;
using System.Collections.Generic;

public class VersionListVO
{
    public string cachexml;
    public string OPR;
    public string SSF;
    public string INNER;
    public string PRODUCTCODE;
    public string PLUGIN;
    private string _APPVERSION;
    public string RESVERSION;
    public string CLIENTCONF;
    public string[] clientConf_a;

    public int res_v;
    public int myv;

    public bool forceLog;

    public string res_url;
    public string cache_res_url;

    public string update_type;
    public string gam_server_list;
    public string bulletin_date;
    public string version_bulletin;
    public string server_list_version;
    public string domain_proxy;
    public string res_version;
    public string domain_dyn_conf;
    public string review_status;
    public string pre_status;
    public string func_open;
    public string app_download_url;

    public string[] cdns;
    public int logRec;
    public string domain_gam;
    public string crash_domain;
    public string enable_pay;
    public string tickling_state;
    public string share_state;
    public string app_comment_url;
    public string voice_upload_url;
    public string gvoice_state;
    public string voice_state;
    public string domain_login_record;
    public string soundPKG_url;
    public string soundPKG_v;
    public string server_list_sid_3;
    public string server_list_sid_5;
    public string domain_login_record_3;
    public string domain_login_record_5;
    public string area_tip_type;
    public int toolbar_type;
    public bool new_lua_loader;
    public string log_upload_url;
    public string PC = string.Empty;
    public string PRODUCTID = string.Empty;
    public string sound_version = string.Empty;
    public string pkgCrc = string.Empty;
    public string pkgSize = string.Empty;
    public string img_upload_url = "https://voice.gamestudio.example";
    public string img_download_url = "https://voicecdn.gamestudio.example";
    public string app_version = string.Empty;
    public string setCDN_url = string.Empty;
    /// <summary>
    /// Starts as "0" and parserJson also turns an empty value back into "0", because open_https is
    /// later passed to int.Parse.
    /// </summary>
    public string open_https = "0";
    public string review_open_state = string.Empty;
    public string serverlist_group = string.Empty;
    public string server_list_sid = string.Empty;

    public string report_fullcollect = string.Empty;
    public string report_patch = string.Empty;
    public string report_start = string.Empty;

    public string shareVideoUrl = string.Empty;

    public VersionListVO()
    {

    }
    public string APPVERSION
    {
        get { return _APPVERSION; }
        set { _APPVERSION = value; }
    }
    /// <summary>
    /// PC, OPR, SSF, INNER, PRODUCTCODE, PRODUCTID, PLUGIN, APPVERSION and CLIENTCONF are read
    /// without a null check, so a missing one throws; the other attributes fall back to defaults.
    /// The method returns true whenever it finishes, so a failure shows up as an exception, never
    /// as false.
    /// </summary>
    public bool parser(string s)
    {
        SandyDebug.Log("AppConfig.xml ", s);
        cachexml = s;
        XmlDocument doc = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities named in the text.
        doc.XmlResolver = null;
        doc.LoadXml(s);
        XmlElement root = doc["AppConfig"];
        PC = root.Attributes["PC"].Value;
        OPR = root.Attributes["OPR"].Value;
        SSF = root.Attributes["SSF"].Value;
        INNER = root.Attributes["INNER"].Value;
        PRODUCTCODE = root.Attributes["PRODUCTCODE"].Value;
        PRODUCTID = root.Attributes["PRODUCTID"].Value;
        if (root.Attributes["sound_version"] == null)
        {
            sound_version = string.Empty;
        }
        else
        {
            sound_version = root.Attributes["sound_version"].Value;
        }
        if (root.Attributes["pkgCrc"] == null)
        {
            pkgCrc = string.Empty;
        }
        else
        {
            pkgCrc = root.Attributes["pkgCrc"].Value;
        }
        if (root.Attributes["pkgSize"] == null)
        {
            pkgSize = string.Empty;
        }
        else
        {
            pkgSize = root.Attributes["pkgSize"].Value;
        }

        if (root.Attributes["log"] == null || string.IsNullOrEmpty(root.Attributes["log"].Value))
        {
            forceLog = false;
        }
        else
        {
            // Only an integer value of 1 turns forceLog on; "2" gives false and non-numeric text
            // throws a FormatException.
            forceLog = int.Parse(root.Attributes["log"].Value) == 1 ? true : false;
        }
        PLUGIN = root.Attributes["PLUGIN"].Value;
        APPVERSION = root.Attributes["APPVERSION"].Value;
        CLIENTCONF = root.Attributes["CLIENTCONF"].Value;
        // For example "a,b" becomes two entries; an empty CLIENTCONF gives one empty entry.
        clientConf_a = CLIENTCONF.Split(',');
        if (root.Attributes["res_v"] == null || string.IsNullOrEmpty(root.Attributes["res_v"].Value))
        {
            // res_v falls back to -1 when the attribute is missing or empty, whereas myv below
            // falls back to 0 only when it is missing; an empty myv reaches int.Parse and throws.
            res_v = -1;
        }
        else
        {
            res_v = int.Parse(root.Attributes["res_v"].Value);
        }
        if (root.Attributes["res_version"] == null || string.IsNullOrEmpty(root.Attributes["res_version"].Value))
        {
            res_version = string.Empty;
        }
        else
        {
            res_version = root.Attributes["res_version"].Value;
        }
        if (root.Attributes["server_list_version"] == null || string.IsNullOrEmpty(root.Attributes["server_list_version"].Value))
        {
            server_list_version = string.Empty;
        }
        else
        {
            server_list_version = root.Attributes["server_list_version"].Value;
        }
        if (root.Attributes["myv"] == null)
        {
            myv = 0;
        }
        else
        {
            myv = int.Parse(root.Attributes["myv"].Value);
        }

        SandyDebug.Log("cl_pc", PC);
        SandyDebug.Log("cl_PRODUCTCODE", PRODUCTCODE);
        SandyDebug.Log("cl_PRODUCTID", PRODUCTID);
        SandyDebug.Log("cl_CLIENTCONF", CLIENTCONF);
        SandyDebug.Log("cl_APPVERSION", APPVERSION);
        SandyDebug.Log("cl_res_v", res_v);
        SandyDebug.Log("cl_res_version", res_version);
        SandyDebug.Log("pkgCrc", pkgCrc);
        SandyDebug.Log("pkgSize", pkgSize);
        return true;
    }
    public void writeToCacheAfterUpdate(int n = 0, bool force = false)
    {
        // Starts from the highest patch version; a positive n, or force, replaces it. For example
        // n 5 writes 5, n 0 with force true writes 0, and n 0 without force keeps MaxVersion.
        res_v = SandyCore.patches.MaxVersion;
        if (n > 0 || force)
        {
            res_v = n;
        }
        VersionControl.write(getXML());
    }
    /// <summary>
    /// Rewrites the cached text with the current values. APPVERSION must exist as an attribute or
    /// this throws; res_v, res_version, server_list_version and sound_version are added if
    /// missing; myv is written only if present.
    /// </summary>
    private string getXML()
    {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(cachexml);
        XmlElement root = doc["AppConfig"];
        root.SetAttribute("res_v", res_v + "");
        root.Attributes["APPVERSION"].Value = APPVERSION + "";
        // Concatenating with an empty string writes an empty attribute when the field is null
        // instead of failing; SetAttribute adds any attribute that is absent.
        root.SetAttribute("res_version", res_version + "");
        root.SetAttribute("server_list_version", server_list_version + "");
        root.SetAttribute("sound_version", sound_version + "");
        if (root.Attributes["myv"] != null)
        {
            root.Attributes["myv"].Value = myv + "";
        }
        return ConvertUtils.ConvertXmlToString(doc);
    }
    /// <summary>
    /// Each of these writers copies one value from SandyCore.httpVersion and then rewrites the
    /// whole cache, so any other version field changed in memory is saved too.
    /// </summary>
    public void writeSoundPkgVersion()
    {
        sound_version = SandyCore.httpVersion.soundPKG_v;
        VersionControl.write(getXML());
    }
    public void writeToCacheAfterUpdate2()
    {
        res_version = SandyCore.httpVersion.res_version;
        VersionControl.write(getXML());
    }
    public void writeToCacheAfterUpdate3()
    {
        server_list_version = SandyCore.httpVersion.server_list_version;
        VersionControl.write(getXML());
    }
    public bool check_app_version(VersionListVO v, bool sam = false)
    {
        // True when v.app_version is newer than this APPVERSION, and with sam also when they are
        // equal; for example "1.2.3" against "1.3.0" is true.
        return checkVer(APPVERSION, v.app_version, sam);
    }

    /// <summary>
    /// Both strings need at least three dot-separated integers; extra parts are ignored. Parts are
    /// compared in order as integers, so "1.10.0" is older than "2.0.0".
    /// </summary>
    private bool checkVer(string cl, string sl, bool sam = false)
    {
        string[] item1 = cl.Split('.');
        string[] item2 = sl.Split('.');
        int intVer1 = 0;
        int intVer2 = 0;
        // The loop ends at the first part that differs. For "1.2.9" against "1.3.0": the first
        // parts are both 1, the second are 2 and 3, so the loop stops and 3 > 2 gives true; the 9
        // and 0 are never read.
        for (int i = 0; i < 3 && intVer1 == intVer2; i++)
        {
            intVer1 = int.Parse(item1[i]);
            intVer2 = int.Parse(item2[i]);
        }
        if (intVer2 > intVer1)
        {
            return true;
        }
        else if (sam && intVer2 == intVer1)
        {
            return true;
        }     
        return false;
    }
    /// <summary>
    /// Returns false only when app_version is empty, before any other field is set, although
    /// cachexml has already been replaced by then. toolbar_type and open_https go through
    /// int.Parse, so a non-numeric value throws.
    /// </summary>
    public bool parserJson(string s)
    {
        cachexml = s;
        SandyDebug.Log("clientConf.json", s);
        var N = SimpleJSON.JSON.Parse(s);
        app_version = N["app_version"].Value;
        if (string.IsNullOrEmpty(app_version))
        {
            return false;
        }
        serverlist_group = N["serverlist_group"].Value;
        server_list_sid = N["server_list_sid"].Value;
        // cache_res_url keeps the raw value, while res_url may gain a scheme below.
        cache_res_url = N["res_url"].Value;
        res_url = N["res_url"].Value;
        if (res_url.IndexOf("http://") == -1 && SandyCore.IsTest && res_url.IndexOf("https://") == -1)
        {
            res_url = "http://" + res_url;
        }
        gvoice_state = N["gvoice_state"].Value;
        voice_state = N["voice_state"].Value;
        update_type = N["update_type"].Value;
        gam_server_list = N["gam_server_list"].Value;
        bulletin_date = N["bulletin_date"].Value;
        version_bulletin = N["version_bulletin"].Value;
        server_list_version = N["server_list_version"].Value;
        res_version = N["res_version"].Value;
        domain_proxy = N["domain_proxy"].Value;
        crash_domain = N["crash_domain"].Value;
        review_status = N["review_status"].Value;
        pre_status = N["pre_status"].Value;
        func_open = N["func_open"].Value;
        domain_dyn_conf = N["domain_dyn_conf"].Value;
        domain_gam = N["domain_gam"].Value;
        app_download_url = N["app_download_url"].Value;
        enable_pay = N["enable_pay"].Value;
        open_https = N["open_https"].Value;
        review_open_state = N["review_open_state"].Value;
        tickling_state = N["tickling_state"].Value;
        share_state = N["share_state"].Value;
        app_comment_url = N["app_comment_url"].Value;
        domain_login_record = N["domain_login_record"].Value;
        voice_upload_url = N["voice_upload_url"].Value;
        server_list_sid_3 = N["server_list_sid_3"].Value;
        server_list_sid_5 = N["server_list_sid_5"].Value;
        domain_login_record_3 = N["domain_login_record_3"].Value;
        domain_login_record_5 = N["domain_login_record_5"].Value;
        area_tip_type = N["area_tip_type"].Value;
        string cdn_list = N["cdn_list"].Value;
        toolbar_type = int.Parse(N["toolbar_type"].Value);
        report_start = N["report_start"].Value;
        report_patch = N["report_patch"].Value;
        report_fullcollect = N["report_fullcollect"].Value;
        shareVideoUrl = N["share_video_url"].Value;
        log_upload_url = N["log_upload_url"].Value;
        if (!string.IsNullOrEmpty(log_upload_url))
        {
            SandyVer.updatelog_url = log_upload_url;
        }

        string review_cdn_list = string.Empty;
        review_cdn_list = N["review_cdn_list"].Value;
        // The review set replaces the CDN list, proxy domain and resource URLs on iPhone when
        // review_status and review_open_state are both "1", review_cdn_list is non-empty, and the
        // client APPVERSION is newer than the server app_version, which is what the negated check
        // with sam true means. review_open_state is tested here before its empty default is
        // applied below.
        if (ToolUtils.isIphone() && review_status == "1" && review_cdn_list != null && review_cdn_list != string.Empty
            && !SandyCore.clientVersion.check_app_version(SandyCore.httpVersion, true) && review_open_state == "1")
        {
            cdn_list = review_cdn_list;
            domain_proxy = N["review_domain_proxy"].Value;
            cache_res_url = N["review_res_url"].Value;
            res_url = N["review_res_url"].Value;
            if (res_url.IndexOf("http://") == -1 && SandyCore.IsTest && res_url.IndexOf("https://") == -1)
            {
                res_url = "http://" + res_url;
            }
        }
        // These defaults run after the review check, and open_https must hold a number before the
        // int.Parse that follows.
        if (open_https == null || open_https == string.Empty)
        {
            open_https = "0";
        }
        if (review_open_state == null || review_open_state == string.Empty)
        {
            review_open_state = "0";
        }
        soundPKG_url = N["voicepkg_url"].Value;
        soundPKG_v = N["voicepkg_version"].Value;
        // On PC the sound package URL comes from SandyVer and its version is forced to "1",
        // whatever the JSON said.
        if (ToolUtils.isPC())
        {
            soundPKG_url = SandyVer.soundPKG_url;
            soundPKG_v = "1";
        }

        if (int.Parse(open_https) == 1)
        {
            if (SandyServices.clientConfURL.IndexOf("http://") > -1)
            {
                SandyServices.clientConfURL = SandyServices.clientConfURL.Replace("http://", "https://");
            }
            if (res_url.IndexOf("http://") > -1)
            {
                res_url = res_url.Replace("http://", "https://");
            }
            if (domain_proxy.IndexOf("http://") > -1)
            {
                domain_proxy = domain_proxy.Replace("http://", "https://");
            }
            if (domain_dyn_conf.IndexOf("http://") > -1)
            {
                domain_dyn_conf = domain_dyn_conf.Replace("http://", "https://");
            }
            if (domain_gam.IndexOf("http://") > -1)
            {
                domain_gam = domain_gam.Replace("http://", "https://");
            }
            if (app_download_url.IndexOf("http://") > -1)
            {
                app_download_url = app_download_url.Replace("http://", "https://");
            }
            if (cdn_list.IndexOf("http://") > -1)
            {
                cdn_list = cdn_list.Replace("http://", "https://");
            }
            if (voice_upload_url.IndexOf("http://") > -1)
            {
                voice_upload_url = voice_upload_url.Replace("http://", "https://");
            }           
            if (crash_domain.IndexOf("http://") > -1)
            {
                crash_domain = crash_domain.Replace("http://", "https://");
            }
            if (domain_login_record.IndexOf("http://") > -1)
            {
                domain_login_record = domain_login_record.Replace("http://", "https://");
            }
            if (soundPKG_url.IndexOf("http://") > -1)
            {
                soundPKG_url = soundPKG_url.Replace("http://", "https://");
            }
            if (domain_login_record_3.IndexOf("http://") > -1)
            {
                domain_login_record_3 = domain_login_record_3.Replace("http://", "https://");
            }
            if (domain_login_record_5.IndexOf("http://") > -1)
            {
                domain_login_record_5 = domain_login_record_5.Replace("http://", "https://");
            }
        }

        // When cdn_list is empty, cdns keeps whatever it held before.
        if (!string.IsNullOrEmpty(cdn_list))
        {
            cdns = cdn_list.Split(',');
        }
        string log = string.Empty;
        // When log_rec is not in the JSON, logRec keeps its previous value, which is still pushed
        // to SandyVer.logRec.
        if (N["log_rec"] != null)
        {
            log = N["log_rec"].Value;
            if (string.IsNullOrEmpty(log))
            {
                logRec = 0;
            }
            else
            {
                logRec = int.Parse(log);
            }
        }
        SandyVer.logRec = logRec;

        // Each flag depends on whether its number is in func_open; several are inverted, so
        // listing the number switches that feature off.
        new_lua_loader = isOpen(U3dObjectEnum.flag_66);



        GameReport.toggle_1 = !isOpen(U3dObjectEnum.flag_74);

        TimeManager.flag2 = isOpen(U3dObjectEnum.flag_75);

        ShakePhone.enabledShake = !isOpen(U3dObjectEnum.flag_77);
        EffectInfoEditor.flag = !isOpen(U3dObjectEnum.flag_83);
        SandyLoadPKGManager.userCURL = isOpen(U3dObjectEnum.flag_84);
        // Saved data is cleared only on a first install with flag_72 listed.
        if (isOpen(U3dObjectEnum.flag_72) && Loading.isFirstInstall)
        {
            GameSaveData.clear();
        }
        UpdateReportSwitch();
        // PC builds force the new Lua loader and TimeManager.flag2 on regardless of func_open.
        if (ToolUtils.isPC())
        {
            new_lua_loader = true;
            TimeManager.flag2 = true;
        }       


        // Built from clientConfURL, possibly upgraded to https above, and from the PRODUCTCODE and
        // SSF of SandyCore.packclientVersion rather than this instance, ending in /version/,
        // product code, /client/, group, SSF, then server_list.zip; the next URL differs only in
        // ending with server_list.json.
        SandyServices.serverListURL = SandyServices.clientConfURL + "/version/" + SandyCore.packclientVersion.PRODUCTCODE + "/client/" +
        serverlist_group + "/" +
 SandyCore.packclientVersion.SSF + "/" + "server_list.zip";
        SandyServices.serverListURL2 = SandyServices.clientConfURL + "/version/" + SandyCore.packclientVersion.PRODUCTCODE + "/client/" +
       serverlist_group + "/" +
SandyCore.packclientVersion.SSF + "/" + "server_list.json";
        // domain_proxy is taken as a bare host here, and the scheme becomes https only when
        // open_https is 1.
        SandyServices.loginURL = "http://" + domain_proxy + "/" + SandyCore.packclientVersion.PRODUCTCODE + "/" + SandyCore.packclientVersion.PC + "/" + "login.do";
        if (int.Parse(open_https) == 1)
        {
            SandyServices.loginURL = "https://" + domain_proxy + "/" + SandyCore.packclientVersion.PRODUCTCODE + "/" + SandyCore.packclientVersion.PC + "/" + "login.do";
        }

        SandyServices.serverdynDataURL = SandyServices.clientConfURL + "/dynData/";
        SandyDebug.Log("sl_app_version:", app_version);
        SandyDebug.Log("sl_res_url:", res_url);
        SandyDebug.Log("sl_res_version:", res_version);
        SandyDebug.Log("sl_serverListURL:", SandyServices.serverListURL);
        SandyDebug.Log("sl_loginURL:", SandyServices.loginURL);
        SandyDebug.Log("sl_domain_dyn_conf", domain_dyn_conf);
        SandyDebug.Log("sl_cdn", cdn_list);
        SandyDebug.Log("sl_log", log);
        SandyDebug.Log("sl_domain_gam", domain_gam);
        SandyDebug.Log("server_list_sid", server_list_sid);
        SandyDebug.Log("new_lua_loader", new_lua_loader);
        SandyDebug.Log("isopen67", isOpen(U3dObjectEnum.flag_67));
        SandyDebug.Log("isopen68", isOpen(U3dObjectEnum.flag_68));
        SandyDebug.Log("server_list_sid_3", server_list_sid_3);
        SandyDebug.Log("server_list_sid_5", server_list_sid_5);
        SandyDebug.Log("domain_login_record_3", domain_login_record_3);
        SandyDebug.Log("domain_login_record_5", domain_login_record_5);
        SandyDebug.Log("area_tip_type", area_tip_type);
        if (GameLoading.sdk != null)
        {
            SandyDebug.Log("sdk version", GameLoading.sdk.getAppJarVersion());
        }

        return true;
    }

    /// <summary>
    /// func_open is a comma list of numbers, and only positive ones go into the set; for example
    /// "66,0,75" gives {66, 75}, so isOpen(75) is true and isOpen(0) is false. The set is built on
    /// the first call and kept, so a later parserJson with a different func_open is not reflected;
    /// a repeated positive number makes Add throw, and non-numeric text makes int.Parse throw.
    /// </summary>
    public bool isOpen(int n)
    {
        if (string.IsNullOrEmpty(func_open))
        {
            return false;
        }
        if (open_sa == null)
        {
            open_sa = new Dictionary<int, int>();
            var v = func_open.Split(',');
            for (var i = 0; i < v.Length; i++)
            {
                if (int.Parse(v[i]) > 0)
                {
                    open_sa.Add(int.Parse(v[i]), int.Parse(v[i]));
                }
            }
        }
        return open_sa.ContainsKey(n);
    }

    private Dictionary<int, int> open_sa;

    /// <summary>
    /// Each CDN entry is split on '$' and the second part is returned; for example "a$b" gives "b".
    /// An index past the end or an empty entry gives an empty string, and an entry with no '$'
    /// throws.
    /// </summary>
    public string getCDN(int n)
    {
        if (cdns != null && cdns.Length > n && !string.IsNullOrEmpty(cdns[n]))
        {
            var a = cdns[n].Split('$');

            return a[1];
        }
        else
        {
            return string.Empty;
        }
    }

    private void UpdateReportSwitch()
    {
        SandyDebug.Log("report_start:", report_start,
            " | report_patch:", report_patch,
            " | report_fullcollect:", report_fullcollect);

        // The startup and patch collection switches turn on only for exactly "1", while the full
        // collection setting is passed through as the raw string.
        bool collectStart = (report_start == "1" ? true : false);
        ElviLix.CollectionManager.SetStartupCollectionSwitch(collectStart, false);
        bool collectPatch = (report_patch == "1" ? true : false);
        ElviLix.CollectionManager.SetPatchCollectionSwitch(collectPatch, true);

        ElviLix.CollectionManager.SetFullCollectionSwitch(report_fullcollect);
    }
}

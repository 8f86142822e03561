using System.IO;

/// <summary>
/// Network helpers of the repair panel (GameuiPanel).
/// </summary>
public class NetUtils
{
    /// <summary>
    /// Posts the debug logs of the cache folder (outLog.txt, outWarning.txt), as file fields "log"
    /// and "warning" with the product, version and channel, to SandyVer.updatelog_url. The answer
    /// is only logged.
    /// </summary>
    public static void uploadLog()
    {
        string url = SandyVer.updatelog_url;
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        string log = SandyLuaUtil.getCachePath() + "/outLog.txt";
        string warning = SandyLuaUtil.getCachePath() + "/outWarning.txt";
        SandyHttp http = new SandyHttp();
        http.AddField("productid", SandyVer.productid);
        http.AddField("appversion", SandyCore.clientVersion.APPVERSION);
        http.AddField("pfcode", SandyCore.packclientVersion.PC);
        if (File.Exists(log))
        {
            http.AddBinaryData("log", File.ReadAllBytes(log), "outLog.txt");
        }
        if (File.Exists(warning))
        {
            http.AddBinaryData("warning", File.ReadAllBytes(warning), "outWarning.txt");
        }
        http.addEventListener(SandyEventEnum.onCompleteEvent, onUploadEnd);
        http.addEventListener(SandyEventEnum.onErrorEvent, onUploadError);
        SandyDebug.Log("uploadLog", url);
        http.post(url);
    }

    private static void onUploadEnd(SandyEvent evt)
    {
        SandyDebug.Log("uploadLog end", evt.data);
    }

    private static void onUploadError(SandyEvent evt)
    {
        SandyDebug.LogWarning("uploadLog error", evt.data);
    }
}

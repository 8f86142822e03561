/*
 * Follows the same request flow as SandyHttp but uses the WWW class. Fields go into a WWWForm and
 * a bodyMap copy, post or gett starts a coroutine Task, and the result text or error is dispatched
 * as a SandyEvent. There is no frame listener, progress event or timeout, so a request waits until
 * WWW finishes. _post clears the form and bodyMap afterward, but the header dictionary stays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 使用WWW的http
/// </summary>
public class SandyHttp2 : RalreLinMonoBehaviour
{
    private WWWForm form;
    private Dictionary<string, string> header;
    private Dictionary<string, string> bodyMap;
    private WWW http;
    private string httpURL;
    public string key = string.Empty;
    public bool isJson;
    private Task task;
    private bool _isFile;
    
    public SandyHttp2()
    {
    }

    /// <summary>
    /// 清空form的值
    /// </summary>
    public void ClearForm()
    {
        form = null;
        header = null;
        _isFile = false;
        bodyMap = null;
    }

    /// <summary>
    /// 创建发送的from data
    /// </summary>
    private void createForm()
    {
        // Always replaces both members. Headers added while the form is null, as after a finished
        // post, are therefore lost when the next AddField creates the form.
        form = new WWWForm();
        header = new Dictionary<string, string>();
    }

    /// <summary>
    /// 添加头部
    /// </summary>
    /// <param name="key"></param>
    /// <param name="val"></param>
    public void AddHeader(string key, string val)
    {
        if (header == null)
            createForm();
        header[key] = val;
    }

    /// <summary>
    /// 添加字段发送
    /// </summary>
    /// <param name="key"></param>
    /// <param name="val"></param>
    public void AddField(string key, string val)
    {
        if (form == null)
            createForm();
        if (string.IsNullOrEmpty(key))
            return;
        try
        {
            // A null or empty value goes into the form as empty, while bodyMap keeps the value as
            // given.
            if (string.IsNullOrEmpty(val))
            {
                form.AddField(key, string.Empty);
            }
            else
            {
                form.AddField(key, val);
            }
            if (bodyMap == null)
                bodyMap = new Dictionary<string, string>();
            bodyMap.Add(key, val);
        }
        catch (Exception)
        { }
    }

    /// <summary>
    /// 添加二进制
    /// </summary>
    /// <param name="key"></param>
    /// <param name="bs"></param>
    /// <param name="nm"></param>
    public void AddBinaryData(string key, byte[] bs, string nm)
    {
        if (form == null)
            createForm();
        _isFile = true;
        form.AddBinaryData(key, bs, nm);
    }

    /// <summary>
    /// md5
    /// </summary>
    private void md5()
    {
        if (string.IsNullOrEmpty(key))
            return;
        // Same pairing as in SandyHttp: sorted "key= value" text stored under verifyKey, in
        // bodyMap only.
        bodyMap = SandyMathUtils.DictionarySortByKey(bodyMap);
        bodyMap.Remove("verifyKey");
        string str = string.Empty;
        foreach (var d in bodyMap)
        {
            str += d.Key + "= "+d.Value;
        }
        bodyMap.Add("verifyKey", str);
    }

    /// <summary>
    /// post
    /// </summary>
    /// <param name="host"></param>
    public void post(string host)
    {
        this.httpURL = host;
        if (task != null)
            task.Stop();

        // "local" is added only when missing, before verifyKey is built, so the language is part
        // of that text.
        if(bodyMap!=null)
        {
            if (!bodyMap.ContainsKey("local"))
                this.AddField("local", SandyVer.getSDKLanguage());
        }
        else
        {
            this.AddField("local", SandyVer.getSDKLanguage());
        }
        
        this.md5();
        this.task = new Task(this._post(), true);
        task.setSkipPause(true);
        SandyDebug.loadLog("SandyHttp,", host);
    }

    private IEnumerator _post()
    {
        // Building the request waits until the end of the frame, so fields and headers added later
        // in the same frame are still sent.
        yield return new UnityEngine.WaitForEndOfFrame();
        if (form != null)
        {
            if (form.data.Length == 0)
            {
                // WWW with null post data performs a GET, sending only the headers.
                http = new WWW(httpURL, null, header);
            }
            else
            {
                // 如果没有添加文件,则添加一个空沙盒强制服务器创建文件
                if (!_isFile && header.ContainsKey("Content-Type") &&header["Content-Type"] == "multipart/form-data")
                {
                    // 添加二进制数据
                    AddBinaryData("file", new byte[] { }, string.Empty);

                    UnityEngine.Debug.Log(" AddBinaryData(file, new byte[] { })");
                }
                // 用转换好的header替换原有的header
                var enumerator = form.headers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    KeyValuePair<String, String> current = enumerator.Current;
                    String key = System.Convert.ToString(current.Key);
                    header[key] = System.Convert.ToString(current.Value);
                }
                http = new WWW(httpURL, form.data, header);
            }
        }
        else
        {
            http = new WWW(httpURL);
        }
        // Waits until WWW has finished, whether it succeeded or failed.
        yield return http;
        if (http.error != null)
        {
            SandyDebug.LogWarning("http error", http.error, httpURL);
            SandyEvent evt = new SandyEvent(SandyEventEnum.onErrorEvent, null);
            evt.data = http.error;
            this.dispatchEvent(evt);
        }
        else
        {
            SandyDebug.Log("http complete", http.text);
            SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent, null);
            evt.data = http.text;
            this.dispatchEvent(evt);
        }
        // The form and bodyMap are cleared, so the next post() builds a new form with "local".
        form = null;
        bodyMap = null;
        http.Dispose();
        http = null;
        // The task stops itself once its result is dispatched.
        task.Stop();
    }

    /// <summary>
    /// gett
    /// </summary>
    /// <param name="host"></param>
    public void gett(string host)
    {
        this.httpURL = host;
        if (task != null)
            task.Stop();
        this.md5();
        this.task = new Task(this._gett(), true);
        task.setSkipPause(true);
        SandyDebug.loadLog("SandyHttp,", host);
    }

    /// <summary>
    /// Unlike _post, there is no end-of-frame wait, and a failure is logged as an error rather than
    /// a warning.
    /// </summary>
    private IEnumerator _gett()
    {
        http = new WWW(httpURL);
        yield return http;
        if (http.error != null)
        {
            SandyEvent evt = new SandyEvent(SandyEventEnum.onErrorEvent, null);
            evt.data = http.error;
            this.dispatchEvent(evt);
            SandyDebug.LogError("http error", http.error, httpURL);
        }
        else
        {
            SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent, null);
            evt.data = http.text;
            this.dispatchEvent(evt);
            SandyDebug.Log("http complete", http.text);
        }
        http.Dispose();
        http = null;
        task.Stop();
    }
}

/*
 * Sends one HTTP request at a time through UnityWebRequest inside a coroutine Task and reports
 * progress, completion and errors as SandyEvents. Callers fill a WWWForm, headers and the bodyMap
 * copy of fields, then call post. post adds a "local" field, builds a "verifyKey" entry when key
 * is set, and registers a frame listener that reports upload progress and stops with "timeout"
 * after a frame limit. stop runs at the end of every path and clears the form, listener and
 * request, so each post needs its fields added again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Networking;

public class SandyHttp : RalreLinMonoBehaviour
{
    private WWWForm form;
    private Dictionary<string, string> header;
    /// <summary>
    /// Copy of the added fields by name, used for verifyKey, debug logging and getPostMap.
    /// </summary>
    private Dictionary<string, string> bodyMap;
    private UnityWebRequest http;
    private string httpURL;
    /// <summary>
    /// When non-empty, post adds a verifyKey entry to bodyMap.
    /// </summary>
    public string key = string.Empty;
    private Task task;
    private bool _isFile;
    private string filePath = string.Empty;
    private string fileKey = string.Empty;
    private string fileName = string.Empty;
    private int frameId;
    /// <summary>
    /// Frames counted since startFrame; -1 turns off timeout counting.
    /// </summary>
    private int onFrame_n;

    public SandyHttp()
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
        filePath = string.Empty;
        fileKey = string.Empty;
        fileName = string.Empty;
        bodyMap = null;
    }

    /// <summary>
    /// 创建发送的from data
    /// </summary>
    private void createForm()
    {
        if (form == null)
            form = new WWWForm();
        if (header == null)
            header = new Dictionary<string, string>();
    }

    /// <summary>
    /// 添加头部
    /// </summary>
    /// <param name="key"></param>
    /// <param name="val"></param>
    public void AddHeader(string key, string val)
    {
        // Also creates the form, since createForm builds both together.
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
        // An empty key is ignored, but the form has already been created.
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

    public string GetField(string key)
    {
        // bodyMap is only created by AddField, so before any field it holds nothing.
        if (bodyMap != null && bodyMap.ContainsKey(key))
        {
            return bodyMap[key];
        }
        return string.Empty;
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
        UnityEngine.Debug.Log("文件长度:" + bs.Length);
        form.AddBinaryData(key, bs, nm);
    }

    /// <summary>
    /// Only records the path; _post reads the bytes just before sending.
    /// </summary>
    public void AddFilePath(string key, string path, string nm)
    {
        if (!string.IsNullOrEmpty(path))
            _isFile = true;
        this.filePath = path;
        this.fileKey = key;
        this.fileName = nm;
    }

    /// <summary>
    /// md5
    /// </summary>
    private void md5()
    {
        if (string.IsNullOrEmpty(key))
            return;
        bodyMap = SandyMathUtils.DictionarySortByKey(bodyMap);
        bodyMap.Remove("verifyKey");
        string str = string.Empty;
        foreach (var d in bodyMap)
        {
            str += d.Key + "= " + d.Value;
        }
        bodyMap.Add("verifyKey", str);
    }

    /// <summary>
    /// post
    /// </summary>
    /// <param name="host"></param>
    public void post(string host)
    {
        // Any running task is stopped before a new one starts.
        this.httpURL = host;
        if (task != null)
            task.Stop();
        if (bodyMap != null)
        {
            if (!bodyMap.ContainsKey("local"))
                this.AddField("local", SandyVer.getSDKLanguage());
        }
        else
        {
            this.AddField("local", SandyVer.getSDKLanguage());
        }

        // Runs after "local" is added, so that field is part of the verifyKey text.
        this.md5();

        startFrame();

        this.task = new Task(this._post(), true);

        SandyDebug.loadLog("SandyHttp,", host);

        
    }

    private void startFrame()
    {
        if (this.frameId > 0)
            return;
        onFrame_n = 0;
        this.frameId = this.addFrameListener(onFrame, "SandyHttp");
        TimeManager.Instance().skipPause(this.frameId, true);
    }

    private void stopFrame()
    {
        this.removeFrameListener(this.frameId);
        this.frameId = 0;
        onFrame_n = -1;
    }

    private void onFrame(params object[] args)
    {
        if(onFrame_n>=0)
        {
            onFrame_n++;
            // The limit is targetFrameRate times 60 frames; at 30 fps that is 1800 frames. On a
            // timeout, stop ends the task before the error event goes out.
            if(onFrame_n >= SandyEngConfig.targetFrameRate*60)
            {
                onFrame_n = -1;
                this.stop();
                this.dispatchEvent(new SandyEvent(SandyEventEnum.onErrorEvent, "timeout"));
                return;
            }
        }
        this.Update();
    }

    public override void Update()
    {
        base.Update();
        if (http != null)
        {
            SandyEvent evt = new SandyEvent(SandyEventEnum.onProgressEvent, null);
            // Sent every frame while a request exists, carrying the upload fraction from 0 to 1.
            evt.data = http.uploadProgress;
            this.dispatchEvent(evt);
        }
    }

    public void stop()
    {
        // Clears the fields and headers too, so a later post starts from an empty form.
        this.ClearForm();
        this.stopFrame();
        if (http != null)
            http.Dispose();
        http = null;
        if (task != null)
            task.Stop();
    }

    /// <summary>
    /// A form with no data is posted as is, without the caller's headers. A form with data may get
    /// an empty "file" part, a file read from filePath, and every header. With no form, a GET is
    /// sent. A failure to build the request stops everything without sending any event.
    /// </summary>
    private IEnumerator _post()
    {
        if (form != null)
        {
            if (form.data.Length == 0)
            {
                try
                {
                    http = UnityWebRequest.Post(httpURL, form);
                    http.downloadHandler = new DownloadHandlerBuffer();
                    SandyDebug.loadLog("SandyHttp1,", httpURL);
                }
                catch (Exception)
                {
                    this.stop();
                    yield break;
                }
            }
            else
            {
                // 如果没有添加文件,则添加一个空沙盒强制服务器创建文件
                if (!_isFile && header.ContainsKey("Content-Type") && header["Content-Type"] == "multipart/form-data")
                {
                    AddBinaryData("file", new byte[0], string.Empty);
                }

                if (_isFile && !string.IsNullOrEmpty(filePath))
                {
                    var tmpbs = SandyIO.readFileByte(filePath);
                    AddBinaryData(fileKey, tmpbs, fileName);
                    SandyDebug.loadLog("http url", filePath);
                }

                try
                {
                    http = UnityWebRequest.Post(httpURL, form);
                    http.downloadHandler = new DownloadHandlerBuffer();
                }
                catch (Exception)
                {
                    this.stop();
                    yield break ;
                }
                
                if (SandyDebug.enabled)
                {
                    foreach (var d in this.bodyMap)
                    {
                        SandyDebug.Log("post field,", d.Key, d.Value);
                    }
                }
                // 用转换好的header替换原有的header
                var enumerator = form.headers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    KeyValuePair<String, String> current = enumerator.Current;
                    String key = System.Convert.ToString(current.Key);
                    header[key] = System.Convert.ToString(current.Value);
                    http.SetRequestHeader(key, header[key]);
                }
                foreach (KeyValuePair<String, String> h in header) http.SetRequestHeader(h.Key, h.Value);
                SandyDebug.loadLog("SandyHttp2,", httpURL, form.data.Length);
            }
        }
        else
        {
            try
            {
                http = UnityWebRequest.Get(httpURL);
                http.downloadHandler = new DownloadHandlerBuffer();
            }
            catch(Exception)
            {
                this.stop();
                yield break;
            }
            SandyDebug.loadLog("SandyHttp3,", httpURL);
        }
        // A non-null error yields onErrorEvent with the error text; otherwise onCompleteEvent
        // carries the body text. stop disposes the request only after the event is dispatched.
        yield return http.Send();
        if (http.error != null)
        {
            SandyDebug.LogWarning("http error", http.error, httpURL);
            SandyEvent evt = new SandyEvent(SandyEventEnum.onErrorEvent, null);
            evt.data = http.error;
            this.dispatchEvent(evt);
        }
        else
        {
            SandyDebug.Log("http complete", http.downloadHandler.text);
            SandyEvent evt = new SandyEvent(SandyEventEnum.onCompleteEvent, null);
            evt.data = http.downloadHandler.text;
            this.dispatchEvent(evt);
        }
        this.stop();
    }

    public override void Dispose()
    {
        base.Dispose();
        // The base class is disposed first, then the request and listener are stopped.
        stop();
    }

    public void sendPostByThread(string url)
    {
        // Unlike post, this adds neither "local" nor verifyKey.
        this.httpURL = url;
        SendHttpThreadPool.add(this);
    }

    /// <summary>
    /// The fields with the url, as a SendHttpThread posts them (sendPostByThread).
    /// </summary>
    public IDictionary<string, string> getPostMap()
    {
        // Copies the map so that adding url and submitType leaves bodyMap unchanged; these two
        // keys overwrite fields with the same names.
        Dictionary<string, string> d = bodyMap == null ? new Dictionary<string, string>() : new Dictionary<string, string>(bodyMap);
        d["url"] = httpURL;
        d["submitType"] = "post";
        return d;
    }
}

/*
 * Queues download requests and runs them one at a time on a polling loop, saving each one either
 * in memory or to a file on disk. push adds a six-entry ArrayList under a lock: source URL,
 * destination path, progress queue, completion queue, error queue and crc. HandleLog polls every
 * 100 ms, and download takes the head of the queue only while startDownBool is clear. With no
 * destination path, the bytes go into content; otherwise the data is written to a ".tmp" file and
 * then renamed. The WebClient event handlers post RequestMessage objects to the caller's queues,
 * release the client through unload and clear startDownBool so the next request can start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

public class DownloadFile : ThreadBase
{
	private RequestMessageQueue progressCall = null;
	private RequestMessageQueue completeCall = null;
	private RequestMessageQueue errorCall = null;
	public bool startDownBool = false;
	public int downThreadIndex = 0;
	private WebClient downClient = null;
	public string httpURL;
	public string clientURL;
	private string ClientURL2;
	public int progress = 0;
	public byte[] content = null;
	public Exception error = null;
	private AsyncCompletedEventHandler chandle = null;
	private bool isrun = true;
	string crc = string.Empty;
	/// <summary>
	/// Pending requests in arrival order. download reads indexes 0 to 5 of each entry, so every
	/// ArrayList needs at least six elements, even if some are null.
	/// </summary>
	List<ArrayList> downs = new List<ArrayList>();

	public DownloadFile()
	{
	}

	public string getContStr()
	{
		if (content == null)
		{
			return string.Empty;
		}
		else
		{
			return ConvertUtils.byteArrayToString(content);
		}
	}

	public void push(ArrayList dd)
	{
		// This is the same lock download takes, so requests can be added from another thread while
		// the loop removes them.
		lock (downs)
		{
			downs.Add(dd);
		}
	}

	public void HandleLog()
	{
		isrun = true;
		// Each pass starts at most one request. The loop stops once thread is null or isrun is
		// false.
		while (isrun)
		{
			if (thread == null)
				return;
			download();
			System.Threading.Thread.Sleep(100);
		}
	}


	//Https 请求校验, Windows 10 / ios 9 之后校验
	private bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
	{
		return errors == System.Net.Security.SslPolicyErrors.None;
	}
	private void download()
	{
		ArrayList params1 = null;
		lock (downs)
		{
			// The next request waits until the running download has been handled.
			if (downs.Count > 0 && !startDownBool)
			{
				params1 = downs[0];
				downs.RemoveAt(0);
			}
		}


		if (params1 == null)
		{
			return;
		}

		// A null entry leaves the field from the previous request in place. ClientURL2 is always
		// reset.
		error = null;
		startDownBool = true;
		ClientURL2 = string.Empty;
		if (params1[0] != null)
			httpURL = params1[0].ToString();

		if (params1[1] != null)
		{
			clientURL = params1[1].ToString();
			ClientURL2 = clientURL + ".tmp";
		}
		if (params1[2] != null)
		{
			progressCall = params1[2] as RequestMessageQueue;
		}
		if (params1[3] != null)
		{
			completeCall = params1[3] as RequestMessageQueue;
		}
		if (params1[4] != null)
		{
			errorCall = params1[4] as RequestMessageQueue;
		}
		if (params1[5] != null)
		{
			crc = params1[5].ToString();
		}
		startDownBool = true;

		trace("DownloadFile:http:" + httpURL + "/client:" + clientURL);

		try
		{
			if (downClient != null)
			{
				downClient.Dispose();
			}
		}
		catch (System.Exception)
		{
		}

		// An empty destination selects the in-memory path, whose completion handler stores
		// e.Result in content.
		if (string.IsNullOrEmpty(clientURL))
		{
			downClient = new WebClient();
			downClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
			downClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(client_DownloadFileCompleted);
			try
			{
				downClient.DownloadDataAsync(new Uri(httpURL));
			}
			catch (System.Exception ex2)
			{
				// A synchronous failure, such as a malformed URI, never starts the async call, so
				// no completion handler runs. The error is posted here instead, and killThread
				// clears startDownBool.
				error = ex2;
				trace(ex2.StackTrace);
				if (errorCall != null)
					errorCall.push(new RequestMessage(this, error));
				killThread();
			}
		}
		else
		{
			// Any leftover temp file is removed first. CreateFile then creates an empty one, and
			// its directory if needed. For example, the destination "data/a.json" is downloaded to
			// "data/a.json.tmp".
			DeleteFile(ClientURL2);
			System.Net.ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
			downClient = new WebClient();
			downClient.Headers.Add("Accept-Language", "zh-cn");
			// Asks the server to send the body uncompressed.
			downClient.Headers.Add("Accept-Encoding", "identity");

			downClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
			chandle = new AsyncCompletedEventHandler(client_DownloadFileCompleted2);
			downClient.DownloadFileCompleted += chandle;
			CreateFile(ClientURL2);
			try
			{
				downClient.DownloadFileAsync(new Uri(@httpURL), ClientURL2);
			}
			catch (System.Exception ex2)
			{
				error = ex2;
				trace(ex2.StackTrace);
				if (errorCall != null)
					errorCall.push(new RequestMessage(this, error));
				killThread();
			}
		}
	}

	private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		// ProgressPercentage runs from 0 to 100 and is sent on every change.
		progress = e.ProgressPercentage;
		if (progressCall != null)
		{
			progressCall.push(new RequestMessage(this, progress));
		}
	}

	private void client_DownloadFileCompleted2(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
	{
		// Runs before the result is handled, so the client, and the thread when no request waits,
		// are released on success and on error alike.
		unload();
		if (e.Error != null)
		{
			trace("download file" + e.Error);
			error = e.Error;
			if (errorCall != null)
				errorCall.push(new RequestMessage(this, error));
		}
		else
		{
			try
			{
				// The finished download replaces the file; a failed rename is ignored and the text
				// below is then read from whatever is at clientURL.
				DeleteFile(clientURL);
				File.Move(ClientURL2, clientURL);
			}
			catch (System.Exception)
			{
			}
			// IndexOf matches anywhere in the path, so "a.txt.bak" also counts as text. Other
			// files report an empty string.
			if (clientURL.IndexOf(".txt") != -1 || clientURL.IndexOf(".xml") != -1 || clientURL.IndexOf(".json") != -1)
			{
				string str = LoadFile(clientURL);
				if (completeCall != null)
				{
					completeCall.push(new RequestMessage(this, str));
				}
			}
			else
			{
				if (completeCall != null)
				{
					completeCall.push(new RequestMessage(this, string.Empty));
				}
			}

		}
		// Once this is cleared, the next pass of the polling loop can take a new request.
		startDownBool = false;
	}

	private string LoadFile(string path)
	{
		// Returns an empty string for an empty path, or for a path containing ".assetbundle" or
		// ".zip". Read errors are logged and also give an empty string.
		if (string.IsNullOrEmpty(path))
		{
			return string.Empty;
		}
		if (path.IndexOf(".assetbundle") != -1)
		{
			return string.Empty;
		}
		if (path.IndexOf(".zip") != -1)
		{
			return string.Empty;
		}
		StreamReader sr = null;
		string strOp = "";
		try
		{
			sr = File.OpenText(path);
			strOp = sr.ReadToEnd();
		}
		catch (Exception e)
		{
			trace("error", e.ToString());
		}
		// The reader is closed whether or not the read succeeded.
		if (sr != null)
		{
			sr.Close();
			sr.Dispose();
		}
		return strOp;
	}
	/// <summary>
	/// Completion handler for the in-memory path. On success the whole response body ends up in
	/// content.
	/// </summary>
	private void client_DownloadFileCompleted(object sender, DownloadDataCompletedEventArgs e)
	{
		unload();
		if (e.Error != null)
		{

			error = e.Error;
			if (errorCall != null)
			{

				errorCall.push(new RequestMessage(this, error));
			}
		}
		else
		{
			content = e.Result;
			if (completeCall != null)
			{
				completeCall.push(new RequestMessage(this, content));
			}
		}
		startDownBool = false;
	}

	public void unload()
	{
		if (downClient != null)
		{
			try
			{
				// Removing a new delegate instance works because delegates compare equal by target
				// and method. The file handler is kept in chandle.
				downClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
				downClient.DownloadDataCompleted -= new DownloadDataCompletedEventHandler(client_DownloadFileCompleted);
				if (chandle != null)
					downClient.DownloadFileCompleted -= chandle;
				downClient.Dispose();
			}
			catch (System.Exception ex)
			{
				trace(ex.ToString());
			}
		}
		downClient = null;
		// The thread ends when no request waits; otherwise the loop starts the next one.
		if (downs.Count == 0)
			killThread();
	}
	/// <summary>
	/// Acts only when both strings match the request in progress. It then releases the client and
	/// clears startDownBool so the loop can move on.
	/// </summary>
	public void stopload(string httpurl, string clienturl)
	{
		if (httpURL == httpurl && clientURL == clienturl)
		{
			unload();
			startDownBool = false;
		}
	}

	/// <summary>
	/// Creates an empty file, and its directory, only when nothing exists at path. An existing file
	/// is left as it is.
	/// </summary>
	private void CreateFile(string path, string info = "", bool append = false)
	{
		FileInfo temp = new FileInfo(path);
		StreamWriter f;
		if (!temp.Exists)
		{//文件不存在，则创建
			if (!temp.Directory.Exists)
			{//先创建它的目录
				Directory.CreateDirectory(temp.Directory.FullName);
			}
			f = temp.CreateText();
		}
		else
		{
			return;
		}
		f.Close();
		f.Dispose();
	}

	/// <summary>
	/// Clears the busy flag and unregisters from DownloadThreadPool before the base class ends the
	/// thread. Dispose errors are ignored.
	/// </summary>
	public override void killThread()
	{
		startDownBool = false;
		DownloadThreadPool.removeDownThread(this);
		try
		{
			if (downClient != null)
			{
				downClient.Dispose();
			}
		}
		catch (System.Exception)
		{
		}
		base.killThread();
	}

	/// <summary>
	/// An empty path does nothing, and delete errors are swallowed.
	/// </summary>
	private void DeleteFile(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return;
		}

		try
		{
			FileInfo fi = new FileInfo(path);
			if (fi.Exists)
			{
				File.Delete(path);
			}
		}
		catch (System.Exception)
		{
		}
	}
}

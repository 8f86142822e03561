using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The native xcurl shim (stubs/xcurl) as src/XCurl.cs sees it, against a loopback HTTP server.
public class XCurlTests : IDisposable
{
	readonly HttpListener server = new HttpListener();
	readonly string root;
	readonly string dir = Path.Combine(Path.GetTempPath(), "xcurl-test-" + Guid.NewGuid().ToString("N"));
	readonly byte[] body = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7 + i / 1000)).ToArray();
	public readonly List<string> requests = new List<string>();

	public XCurlTests()
	{
		Directory.CreateDirectory(dir);
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		root = "http://127.0.0.1:" + port + "/";
		server.Prefixes.Add(root);
		server.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	// /file.bin answers with body (206 and the rest for "Range: bytes=N-"), anything else with 404.
	void Serve()
	{
		while (server.IsListening)
		{
			HttpListenerContext c;
			try { c = server.GetContext(); } catch { return; }
			try
			{
				string post = new StreamReader(c.Request.InputStream).ReadToEnd();
				lock (requests)
					requests.Add(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " range=" + c.Request.Headers["Range"]
						+ " x=" + c.Request.Headers["X-Test"] + " post=" + post);
				if (c.Request.Url.AbsolutePath != "/file.bin")
				{
					c.Response.StatusCode = 404;
					c.Response.Close();
					continue;
				}
				int from = 0;
				string range = c.Request.Headers["Range"];
				if (range != null)
				{
					from = int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
					c.Response.StatusCode = 206;
					c.Response.AddHeader("Content-Range", "bytes " + from + "-" + (body.Length - 1) + "/" + body.Length);
				}
				c.Response.ContentLength64 = body.Length - from;
				c.Response.OutputStream.Write(body, from, body.Length - from);
				c.Response.Close();
			}
			catch (Exception) { }
		}
	}

	public void Dispose()
	{
		server.Close();
		try { Directory.Delete(dir, true); } catch { }
	}

	static XCurl.DownloadTask WaitFor(uint id, Func<XCurl.DownloadTask, bool> done)
	{
		var sw = Stopwatch.StartNew();
		XCurl.DownloadTask t = XCurl.GetTaskInfo(id);
		while (!done(t) && sw.ElapsedMilliseconds < 15000)
		{
			Thread.Sleep(10);
			t = XCurl.GetTaskInfo(id);
		}
		return t;
	}

	[Fact]
	public void Downloads_a_file_and_reports_size_http_code_and_finish()
	{
		string path = Path.Combine(dir, "patch.zip.tmp");
		uint id = XCurl.CreateDownloadTask(root + "file.bin", string.Empty, 10, path);
		XCurl.AddHttpHeader(id, "Accept-Encoding;");
		XCurl.AddHttpHeader(id, "X-Test: yes");
		Assert.NotEqual(0u, id);
		Assert.Equal(0, XCurl.GetTaskInfo(id).started);
		XCurl.StartDownloadTask(id);

		var t = WaitFor(id, x => x.finished == 1 || x.curlCode != 0);
		Assert.Equal(id, t.taskId);
		Assert.Equal(1, t.started);
		Assert.Equal(1, t.finished);
		Assert.Equal(0, t.cancelled);
		Assert.Equal(0, t.curlCode);
		Assert.Equal(200, t.httpCode);
		Assert.Equal(body.Length, t.currSize);
		Assert.Equal(body.Length, t.totalSize);
		Assert.Equal(body, File.ReadAllBytes(path));
		Assert.Contains("GET /file.bin range= x=yes post=", requests);
	}

	[Fact]
	public void A_partial_file_is_resumed_with_a_range_request()
	{
		string path = Path.Combine(dir, "part.tmp");
		File.WriteAllBytes(path, body.Take(100000).ToArray());
		uint id = XCurl.CreateDownloadTask(root + "file.bin", "", 10, path);
		XCurl.StartDownloadTask(id);

		var t = WaitFor(id, x => x.finished == 1 || x.curlCode != 0);
		Assert.Equal(1, t.finished);
		Assert.Equal(206, t.httpCode);
		Assert.Equal(body.Length, t.currSize);
		Assert.Equal(body.Length, t.totalSize);
		Assert.Equal(body, File.ReadAllBytes(path));
		Assert.Contains(requests, r => r.Contains("range=bytes=100000-"));
	}

	[Fact]
	public void Post_data_makes_a_post()
	{
		string path = Path.Combine(dir, "posted.tmp");
		uint id = XCurl.CreateDownloadTask(root + "file.bin", "a=1&b=2", 10, path);
		XCurl.StartDownloadTask(id);
		Assert.Equal(1, WaitFor(id, x => x.finished == 1).finished);
		Assert.Contains("POST /file.bin range= x= post=a=1&b=2", requests);
	}

	[Fact]
	public void An_http_error_is_reported_and_retried_until_cancelled()
	{
		string path = Path.Combine(dir, "missing.tmp");
		uint id = XCurl.CreateDownloadTask(root + "missing.bin", "", 10, path);
		XCurl.StartDownloadTask(id);

		var t = WaitFor(id, x => x.curlCode != 0);
		Assert.Equal(22, t.curlCode);             // CURLE_HTTP_RETURNED_ERROR
		Assert.Equal(404, t.httpCode);
		Assert.Equal(0, t.started);               // waiting to retry
		Assert.Equal(0, t.finished);
		Assert.False(File.Exists(path));

		WaitFor(id, x => { lock (requests) return requests.Count(r => r.Contains("/missing.bin")) >= 2; });
		lock (requests) Assert.True(requests.Count(r => r.Contains("/missing.bin")) >= 2); // the retries go on adding

		XCurl.CancelDownloadTask(id);
		t = WaitFor(id, x => x.cancelled == 2);
		Assert.Equal(2, t.cancelled);
		Assert.Equal(0, t.finished);
	}

	[Fact]
	public void Unknown_tasks_read_as_all_zero_and_an_unstarted_task_cancels_at_once()
	{
		Assert.Equal(IntPtr.Zero, XCurl.GetTask(999999));
		var none = XCurl.GetTaskInfo(999999);
		Assert.Equal(0u, none.taskId);
		Assert.Equal(0, none.started);
		Assert.Equal(0, none.finished);

		uint a = XCurl.CreateDownloadTask(root + "file.bin", "", 10, Path.Combine(dir, "a.tmp"));
		uint b = XCurl.CreateDownloadTask(root + "file.bin", "", 10, Path.Combine(dir, "b.tmp"));
		Assert.NotEqual(a, b);
		XCurl.CancelDownloadTask(a);
		Assert.Equal(2, XCurl.GetTaskInfo(a).cancelled);
		XCurl.StartDownloadTask(a);               // a cancelled task does not start
		Thread.Sleep(100);
		Assert.Equal(0, XCurl.GetTaskInfo(a).started);
		Assert.False(File.Exists(Path.Combine(dir, "a.tmp")));
	}
}

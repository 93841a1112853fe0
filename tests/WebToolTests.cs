/*
 * Tests WebTool.HTTPUpload against a local HttpListener that answers a single request. FreePort
 * picks an unused loopback port, Serve listens on it and reports the method and body it received,
 * and TempFile writes the bytes to upload. When a server replies, HTTPUpload returns true and
 * copies the status code and description into ErrorCode and ErrorMessage, even for an error
 * status. When nothing answers or the file is missing, it returns false with ErrorCode -1 and a
 * non-empty message.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MelvoRix;
using Xunit;

public class WebToolTests
{
	static int FreePort()
	{
		// Port 0 makes the system choose a free port; the listener is stopped at once so the
		// HttpListener can take the port.
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// Starts a listener on 127.0.0.1 that answers one request with the given code and description
	// and hands back what the request carried.
	static (string url, Task<(string method, byte[] body)> request) Serve(int code, string description)
	{
		string url = "http://127.0.0.1:" + FreePort() + "/upload/";
		var listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		// GetContext blocks until a request arrives, so it runs on another task while the test
		// thread calls HTTPUpload.
		var request = Task.Run(() =>
		{
			var ctx = listener.GetContext();
			var body = new MemoryStream();
			// The body is copied before the response is closed, so the test can compare every
			// uploaded byte.
			ctx.Request.InputStream.CopyTo(body);
			ctx.Response.StatusCode = code;
			ctx.Response.StatusDescription = description;
			ctx.Response.Close();
			// Closing the listener after the one reply frees the port; the listener never serves a
			// second request.
			listener.Close();
			return (ctx.Request.HttpMethod, body.ToArray());
		});
		return (url, request);
	}

	static string TempFile(byte[] content)
	{
		string path = Path.GetTempFileName();
		File.WriteAllBytes(path, content);
		return path;
	}

	[Fact]
	public async Task UploadPutsTheFileAndKeepsTheReply()
	{
		byte[] content = { 1, 2, 3, 0, 255, 42 };
		var (url, request) = Serve(201, "Stored");
		var tool = new WebTool();

		Assert.True(tool.HTTPUpload(TempFile(content), url));
		var (method, body) = await request;
		Assert.Equal("PUT", method);
		Assert.Equal(content, body);
		Assert.Equal(201, tool.ErrorCode);
		Assert.Equal("Stored", tool.ErrorMessage);
	}

	[Fact]
	public void AnErrorReplyStillReturnsTrueWithItsCode()
	{
		// The request task is discarded, but the listener still answers with 403.
		var (url, _) = Serve(403, "Not Yours");
		var tool = new WebTool();

		Assert.True(tool.HTTPUpload(TempFile(new byte[] { 7 }), url));
		Assert.Equal(403, tool.ErrorCode);
		Assert.Equal("Not Yours", tool.ErrorMessage);
	}

	[Fact]
	public void NoReplyOrNoFileReturnsFalseWithMinusOne()
	{
		var tool = new WebTool();
		// Nothing listens on this freshly freed port, so the connection fails and no status is
		// available.
		Assert.False(tool.HTTPUpload(TempFile(new byte[] { 7 }), "http://127.0.0.1:" + FreePort() + "/"));
		Assert.Equal(-1, tool.ErrorCode);
		Assert.NotEqual("", tool.ErrorMessage);

		string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		// The file is missing, so the upload fails with -1 even though a URL is given, and the
		// message must name the file.
		Assert.False(tool.HTTPUpload(missing, "http://127.0.0.1:1/"));
		Assert.Equal(-1, tool.ErrorCode);
		Assert.Contains(Path.GetFileName(missing), tool.ErrorMessage);
	}
}

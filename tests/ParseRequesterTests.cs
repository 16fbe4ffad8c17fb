/*
 * Runs ParseRequester against a local HttpListener that answers one request per Answer call,
 * pumping frames until the callback fires or the log shows the error. It checks the callback text,
 * and the method, header and body the server received. It also checks the logged error when the
 * callback is null.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class ParseRequesterTests : SceneTest
{
    private readonly ParseRequester requester;
    private readonly HttpListener server = new HttpListener();
    private readonly string url;
    private string received;

    /// <summary>A server on this machine answering once with the status and body.</summary>
    public ParseRequesterTests()
    {
        requester = new GameObject("Requester").AddComponent<ParseRequester>();
        // Binding to port 0 lets the system choose a free port, which is read and released before
        // HttpListener takes it.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        // HttpListener prefixes must end with a slash.
        url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/api/";
        free.Stop();
        server.Prefixes.Add(url);
        server.Start();
    }

    private void Answer(int status, string body)
    {
        // Each call serves exactly one request on a background task, recording the method, the
        // X-Token header and the body in received for the test to check.
        server.GetContextAsync().ContinueWith(t =>
        {
            HttpListenerRequest request = t.Result.Request;
            received = request.HttpMethod + " " + request.Headers["X-Token"] + " " + new StreamReader(request.InputStream).ReadToEnd();
            t.Result.Response.StatusCode = status;
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            t.Result.Response.OutputStream.Write(bytes, 0, bytes.Length);
            t.Result.Response.Close();
        });
    }

    private void RunUntil(System.Func<bool> done)
    {
        // At most 500 rounds of 10 ms, about five seconds, each also running one frame so that
        // frame-driven work in the requester can advance.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Thread.Sleep(10);
            Example.RunFrames(1);
        }
    }

    private string Request()
    {
        string result = null;
        // The callback writes the flag and the text as one string, so a null result means no
        // callback yet.
        requester.ParseRequest(url, Encoding.UTF8.GetBytes("level=2"), new Dictionary<string, string> { { "X-Token", "abc" } },
            (ok, text) => result = ok + " " + text);
        RunUntil(() => result != null);
        return result;
    }

    [Fact]
    public void SuccessCallsBackWithTheBody()
    {
        Answer(200, "{\"ok\":1}");
        Assert.Equal("True {\"ok\":1}", Request());
        // A body was given, so the request went out as POST, with the header that was passed in.
        Assert.Equal("POST abc level=2", received);
        server.Stop();
    }

    [Fact]
    public void ErrorStatusCallsBackWithTheErrorAndBodyAndANullCallbackIsAllowed()
    {
        Answer(404, "no such level");
        // An error status gives false, with a text built from the status line and the body.
        Assert.Equal("False GARLEVAN API:404 Not Found, text: no such level", Request());

        Answer(500, "down");
        // With no body, no headers and no callback, the request is a GET and the error only
        // reaches the log, which the loop watches for.
        requester.ParseRequest(url, null, null, null);
        RunUntil(() => output.ToString().Contains("GARLEVAN API:down"));
        Assert.StartsWith("GET", received);
        Assert.Contains("GARLEVAN API:down", output.ToString());
        server.Stop();
    }
}

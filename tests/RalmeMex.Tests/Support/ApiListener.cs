using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace RalmeMex.Tests.Support
{
    /// <summary>
    /// The web API as far as a test needs it: listens on 127.0.0.1:5080 (where the embedded service
    /// configuration points), answers a path that the test gave with its JSON, any other with 404, and
    /// keeps each request ("METHOD /path?query" and its body).
    /// </summary>
    public sealed class ApiListener : IDisposable
    {
        private HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _answers;

        public ApiListener(Dictionary<string, string> answers)
        {
            _answers = answers;
            _listener.Prefixes.Add("http://127.0.0.1:5080/");
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    _listener.Start();
                    break;
                }
                catch (HttpListenerException) when (attempt < 300)
                {
                    // Another test run on this machine holds the port for a moment.
                    Thread.Sleep(100);
                    _listener.Close();
                    _listener = new HttpListener();
                    _listener.Prefixes.Add("http://127.0.0.1:5080/");
                }
            }

            new Thread(Serve) { IsBackground = true }.Start();
        }

        public ConcurrentQueue<KeyValuePair<string, string>> Requests { get; } = new ConcurrentQueue<KeyValuePair<string, string>>();

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }

                try
                {
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        Requests.Enqueue(new KeyValuePair<string, string>(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery, reader.ReadToEnd()));
                    }

                    var found = _answers.TryGetValue(context.Request.Url.AbsolutePath, out var json);
                    context.Response.StatusCode = found ? 200 : 404;
                    context.Response.ContentType = "application/json";
                    var bytes = Encoding.UTF8.GetBytes(json ?? string.Empty);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    // The app gave up on the request, or the test closed the listener meanwhile.
                }
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}

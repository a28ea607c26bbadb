/*
 * Tests build a LocalServer with its replies, point a client at BaseAddress and then read
 * Requests, while a background loop started in the constructor serves one request at a time until
 * Dispose closes the listener.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace RalmeMex.Tests.Data
{
    /// <summary>
    /// An HTTP server on 127.0.0.1 (a free port) that keeps each request and answers with the
    /// replies queued in order; the last one repeats.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Queue<(int Status, string Body)> _replies = new Queue<(int, string)>();

        public LocalServer(params (int Status, string Body)[] replies)
        {
            foreach (var reply in replies)
            {
                _replies.Enqueue(reply);
            }

            // Binding port 0 makes the system choose a free port, which is read back from the
            // endpoint; the probe is stopped so that the HttpListener can claim that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseAddress = $"http://127.0.0.1:{port}";
            // HttpListener prefixes must end with a slash.
            _listener.Prefixes.Add(BaseAddress + "/");
            _listener.Start();
            // The loop is not awaited, so the constructor returns while requests are served in the
            // background.
            Task.Run(ServeAsync);
        }

        public string BaseAddress { get; }

        public ConcurrentQueue<(string Method, string PathAndQuery, string Authorization, string Body)> Requests { get; } =
            new ConcurrentQueue<(string, string, string, string)>();

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    // The wait fails once Dispose closes the listener, and returning here ends the
                    // loop.
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = await reader.ReadToEndAsync();
                }

                // The request is recorded before the reply is written, so a test that reads
                // Requests after its call has returned finds it; Authorization is null when the
                // header is absent.
                Requests.Enqueue((context.Request.HttpMethod, context.Request.Url.PathAndQuery, context.Request.Headers["Authorization"], body));
                // With replies (503), (200), the first request gets 503 and every later one gets
                // 200.
                var reply = _replies.Count > 1 ? _replies.Dequeue() : _replies.Peek();
                // A null body is sent as an empty one.
                var bytes = Encoding.UTF8.GetBytes(reply.Body ?? string.Empty);
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}

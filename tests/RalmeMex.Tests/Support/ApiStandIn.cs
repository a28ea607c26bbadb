using System;
using System.IO;
using System.Net;
using System.Text.Json.Nodes;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using RalmeMex.Api;

namespace RalmeMex.Tests.Support
{
    /// <summary>
    /// The web API stand-in (stubs/RalmeMex.Api) in this process, on 127.0.0.1:5080 where the embedded
    /// service configuration points, over a new data folder that its example data seeds (changed
    /// first by the test's seed, if any). Data reads the data file as the stand-in last wrote it.
    /// </summary>
    public sealed class ApiStandIn : IDisposable
    {
        private readonly WebApplication _server;

        public ApiStandIn(Action<JsonObject> seed = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "ralmemex-api-" + Guid.NewGuid().ToString("N"));
            if (seed != null)
            {
                var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "example-data.json"))).AsObject();
                seed(data);
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Folder).FullName, "api-data.json"), data.ToJsonString());
            }

            for (var attempt = 0; ; attempt++)
            {
                _server = ApiServer.Build(Folder, "http://127.0.0.1:5080");
                try
                {
                    _server.StartAsync().Wait();
                    break;
                }
                catch (AggregateException ex) when (ex.InnerException is IOException && attempt < 300)
                {
                    // Another test, or another test run on this machine, holds the port for a moment.
                    Thread.Sleep(100);
                }
            }
        }

        public string Folder { get; }

        public JsonObject Data => JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, "api-data.json"))).AsObject();

        public void Dispose()
        {
            _server.StopAsync().Wait();
            ((IDisposable)_server).Dispose();
            Directory.Delete(Folder, true);
        }
    }
}

using System.Net.Http;
using RalmeMex.Interfaces.Services;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication;

namespace RalmeMex.DataServices
{
    // Maintaing HTTPClient instance in single pool in the MG that created once and later reused
    // Fixes exhausting socket issues and set default header like Bearer information
    public class ReusableHttpClientPool : IHttpClientHelperService
    {
        /// <summary>
        /// Reassigned only when the first client is created, so it belongs to the pooled client.
        /// </summary>
        HttpClientHandler httpClientHandler;

        private static readonly object padlock = new object();

        /// <summary>
        /// Holds at most one client, under the "Default" key.
        /// </summary>
        private Dictionary<string, HttpClient> ReusableHttpClients = new Dictionary<string, HttpClient>();

        public ReusableHttpClientPool()
        {

        }
        /// <summary>
        /// Always returns the same shared client, resetting its default headers to the given token
        /// on each call.
        /// </summary>
        public HttpClient GetClient(string bearerToken)
        {
            // The lock covers creation and the header reset, but a caller still using the client
            // can see headers changed by a later call.
            lock (padlock)
            {
                HttpClient httpClient;
                if (ReusableHttpClients.ContainsKey("Default"))
                {
                    httpClient = ReusableHttpClients["Default"];
                    // Clearing removes every default header, not only Authorization; an empty
                    // token leaves the client with no auth header.
                    httpClient.DefaultRequestHeaders.Clear();
                    if (!string.IsNullOrEmpty(bearerToken))
                    {
                        httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {bearerToken}");
                    }

                }
                else
                {
                    httpClientHandler = new HttpClientHandler() { PreAuthenticate = true };
                    httpClient = new HttpClient(httpClientHandler);
                    if (!string.IsNullOrEmpty(bearerToken))
                    {
                        httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {bearerToken}");
                    }
                    ReusableHttpClients.Add("Default", httpClient);
                }
                return httpClient;
            }

        }
    }
}

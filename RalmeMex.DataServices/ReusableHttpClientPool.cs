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
        /// Returns a client with its own default headers for the given token; all clients share
        /// the pooled handler so connections are reused.
        /// </summary>
        public HttpClient GetClient(string bearerToken)
        {
            // The lock covers creation of the pooled handler; each caller gets its own headers.
            lock (padlock)
            {
                HttpClient httpClient;
                if (ReusableHttpClients.ContainsKey("Default"))
                {
                    // A new client over the shared handler; an empty token leaves it with no auth header.
                    httpClient = new HttpClient(httpClientHandler, false);
                    if (!string.IsNullOrEmpty(bearerToken))
                    {
                        httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {bearerToken}");
                    }

                }
                else
                {
                    httpClientHandler = new HttpClientHandler() { PreAuthenticate = true };
                    httpClient = new HttpClient(httpClientHandler, false);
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

/*
 * Supplies an HttpClient for a given bearer token.
 */
using System.Net.Http;

namespace RalmeMex.Interfaces.Services
{
    public interface IHttpClientHelperService
    {
        HttpClient GetClient(string bearerToken);
    }
}

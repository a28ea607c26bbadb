using System.Threading.Tasks;

namespace Bratero.CustomerAuditApplication.Interfaces
{
    /// <summary>
    /// Keeps secret values (tokens, the login choice) in the platform's secure store.
    /// </summary>
    public interface ISecureStorageAsync
    {
        Task<string> GetAsync(string key);

        Task SetAsync(string key, string value);
    }
}

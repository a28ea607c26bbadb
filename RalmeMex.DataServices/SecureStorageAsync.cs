/*
 * Wraps the Xamarin.Essentials SecureStorage behind ISecureStorageAsync, passing each key and
 * value straight through so callers depend on an injectable interface.
 */
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Interfaces;
using Xamarin.Essentials;

namespace RalmeMex.DataServices
{
    public class SecureStorageAsync : ISecureStorageAsync
    {
        public async Task<string> GetAsync(string key)
        {
            return await SecureStorage.GetAsync(key);
        }

        public async Task SetAsync(string key, string value)
        {
            await SecureStorage.SetAsync(key, value);
        }
    }
}

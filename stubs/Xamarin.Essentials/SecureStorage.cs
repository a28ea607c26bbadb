// Stands in for Xamarin.Essentials.SecureStorage: values are kept in securestorage.json in
// FileSystem.AppDataDirectory, readable by the owner only, so they last across runs.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly EssentialsFileStore Store = new EssentialsFileStore("securestorage.json", true);

        /// <summary>
        /// Gives null for a key that holds nothing.
        /// </summary>
        public static Task<string> GetAsync(string key) => Task.FromResult(Store.Get(key));

        public static Task SetAsync(string key, string value)
        {
            Store.Set(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => Store.Remove(key);
    }
}

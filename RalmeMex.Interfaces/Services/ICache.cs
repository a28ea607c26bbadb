/*
 * Asynchronous keyed cache that stores, reads and removes objects of any type.
 */
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    public interface ICache
    {
        Task<T> GetObject<T>(string key);

        Task InsertObject<T>(string key, T value);

        Task RemoveObject(string key);
    }
}

/*
 * Removes a Firebase registration identified by a previous token.
 */
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    public interface IFirebaseDeleteService
    {
        Task DeleteFireBaseId(string oldToken);
    }
}

/*
 * Pairs an awaitable version check with a read-only allowed flag.
 */
using System.Threading.Tasks;

namespace RalmeMex.Common.Core
{
    public interface IAppSupportService
    {
        bool IsVersionAllowed { get; }
       
        Task CheckVersionAsync();
    }
}

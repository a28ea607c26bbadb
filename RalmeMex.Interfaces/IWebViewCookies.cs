/*
 * Asynchronously removes the cookies held by the web view.
 */
using System.Threading.Tasks;

namespace RalmeMex.Interfaces
{
    public interface IWebViewCookies
    {
        Task RemoveCookiesAsync();
    }
}

/*
 * Same scheme and store-link properties as IAppHandler minus the Android app-data scheme, plus a
 * data-string launch method.
 */
using System.Threading.Tasks;

namespace RalmeMex.Common.Helpers
{
    public interface IAppLauncer
    {
        string IosurlScheme { get; set; }
        string IosAppScheme { get; set; }
        string IosAppStoreUrl { get; set; }
        string AndoridPlayStoreUrl { get; set; }
        string AndoridUrlSheme { get; set; }
        Task<bool> LauchExternalApp(string data);
    }
}

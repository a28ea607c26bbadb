/*
 * Holds iOS and Android URL schemes and store links, and launches an app from a URI, returning a
 * bool result.
 */
using System.Threading.Tasks;

namespace RalmeMex.Common.Helpers
{
    public interface IAppHandler
    {
        string IosurlScheme { get; set; }
        string IosAppScheme { get; set; }
        string IosAppStoreUrl { get; set; }
        string AndoridPlayStoreUrl { get; set; }
        string AndoridUrlSheme { get; set; }
        string AndoridAppDataSheme { get; set; }
        Task<bool> LaunchApp(string uri);
    }
}

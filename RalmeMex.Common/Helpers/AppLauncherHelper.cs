/*
 * Opens an external app by copying the configured URL schemes and store links onto a platform
 * IAppHandler obtained from Xamarin.Forms DependencyService. It then returns whatever that
 * handler's LaunchApp reports for the given data. Android gets its own scheme, data scheme and
 * store link, plus IosurlScheme. Every other platform gets the iOS values. The settable properties
 * act as defaults that a caller can replace before launching.
 */
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using static RalmeMex.Common.AppConfig;

namespace RalmeMex.Common.Helpers
{
    /// <summary>
    /// This class launches the external print app.
    /// </summary>
    public class AppLauncherHelper : IAppLauncer
    {
        public string IosurlScheme { get; set; } = "prepnprint://";
        public string IosAppScheme { get; set; } = "PrepnPrint://app";
        public string IosAppStoreUrl { get; set; } = "https://apps.apple.com/in/app/prep-n-print-with-flex/id1132713514";
        public string AndoridPlayStoreUrl { get; set; } = "https://play.google.com/store/apps/details?id=com.bratero.prepnprintflex";
        public string AndoridUrlSheme { get; set; } = "com.bratero.prepnprint.flex";
        public string AndoridAppDataSheme { get; set; } = "prepnprint://";
        public async Task<bool> LauchExternalApp(string Data)
        {
            // Only the exact string "Android" takes this branch; iOS and any other platform fall
            // through to the iOS settings.
            if (Device.RuntimePlatform == "Android")
            {
                var appHandler = DependencyService.Get<IAppHandler>();
                appHandler.AndoridPlayStoreUrl = AndoridPlayStoreUrl;
                appHandler.AndoridUrlSheme = AndoridUrlSheme;
                appHandler.AndoridAppDataSheme = AndoridAppDataSheme;
                appHandler.IosurlScheme = IosurlScheme;
                return await appHandler.LaunchApp(Data);
            }
            else
            {
                var appHandler = DependencyService.Get<IAppHandler>();
                appHandler.IosAppScheme = IosAppScheme;
                appHandler.IosAppStoreUrl = IosAppStoreUrl;
                appHandler.IosurlScheme = IosurlScheme;
                return await appHandler.LaunchApp(Data);
            }
        }
    }

}

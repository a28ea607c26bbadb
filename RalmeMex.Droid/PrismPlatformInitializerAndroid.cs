/*
 * Prism calls RegisterTypes during app startup. The method reaches past the registry to the DryIoc
 * container under it and registers each Android service there. Because of Reuse.Singleton, every
 * interface resolves to one shared instance per container for the app's lifetime.
 */
using Bratero.CustomerAuditApplication.ClientServices.Interfaces;
using Bratero.CustomerAuditApplication.Interfaces;
using DryIoc;
using Prism;
using Prism.Ioc;
using RalmeMex.Common.Helpers;
using RalmeMex.Droid.Helpers;
using RalmeMex.Droid.Services;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.Droid
{
    /// <summary>
    /// Registers the Android services with the app's container, each against the interface it
    /// implements. Container is the app's container, set once the app has called RegisterTypes.
    /// </summary>
    public class PrismPlatformInitializerAndroid : IPlatformInitializer
    {
        /// <summary>
        /// Null until RegisterTypes has run.
        /// </summary>
        public IContainer Container { get; private set; }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // DryIoc's own Register and Reuse API needs the container itself, which the Prism
            // registry wraps.
            Container = containerRegistry.GetContainer();
            // Registering only records the mapping; an instance is built on its first resolve and
            // reused afterwards.
            Container.Register<IPlatformSettings, PlatformSettings>(Reuse.Singleton);
            Container.Register<ISqlite, DroidSqliteDatabase>(Reuse.Singleton);
            Container.Register<IDevicePlatform, DevicePlatformDroid>(Reuse.Singleton);
            Container.Register<ITimezoneService, TimezoneServiceDroid>(Reuse.Singleton);
            Container.Register<IDateTimeInfoService, DateTimeInfoServiceDroid>(Reuse.Singleton);
            Container.Register<IImageFileManager, ImageFileManager>(Reuse.Singleton);
            Container.Register<IWebViewFileManager, WebViewFileManagerDroid>(Reuse.Singleton);
            Container.Register<IWebViewCookies, WebViewCookies>(Reuse.Singleton);
            Container.Register<ILogFileManager, LogFileManagerDroid>(Reuse.Singleton);
            Container.Register<INoConnectivityMessageService, NoInternetToastAndroid>(Reuse.Singleton);
            Container.Register<IZebraScannerServices, ZebraScannerServices>(Reuse.Singleton);
            Container.Register<IFirebaseRegistrationService, FirebaseRegistrationService>(Reuse.Singleton);
            Container.Register<IFirebaseDeleteService, FirebaseDeleteIdService>(Reuse.Singleton);
            Container.Register<ITmdKitKatBluetoothLeService, TmdKitKatBluetoothLeService>(Reuse.Singleton);
            // The Android session alerts, which show over Xamarin.Forms' current main page.
            Container.Register<IAutoLogOutAlert, AutoLogOutAlertAndroid>(Reuse.Singleton);
            Container.Register<IFileAccessHelper, FileAccessHelperDroid>(Reuse.Singleton);
            // Opens the device's date settings for time zone changes.
            Container.Register<ISettings, SettingsDroid>(Reuse.Singleton);
        }
    }
}

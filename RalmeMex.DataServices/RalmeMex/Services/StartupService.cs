using System;
using System.Collections.Generic;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Interfaces.Services;
using Prism.Ioc;

namespace RalmeMex.Services
{
    /// <summary>
    /// Startup service.
    /// </summary>
    public class StartupService : IStartupService
    {
        /// <summary>
        /// Reset BYOD Dfevice settings using Azure Hub for store based device registration and clear variable settings for other implementation
        /// </summary>
        public void ResetBYODSettings()
        {
            // Resolved from the shared container rather than injected, so Settings.Container must
            // already be set up.
            var fcmService = Prism.Ioc.IContainerProviderExtensions.Resolve<IFirebaseRegistrationService>(Settings.Container);

            //Save the device push notification details along with tags to the azure hub directly to notification hub. And executed first to register for corpoarate/common topics.
            fcmService.SendRegistrationTokenToAzureNotificationHub(new List<string> { "BYOD" });
            // Everything below returns the device to its unassigned state, so the store assignment
            // flow starts over.
            Settings.BYODDevice = false;
            Settings.StoreBasedDevice = false;
            Settings.AssignedStoreIdentifier = string.Empty;
            Settings.AssignedStoreName = string.Empty;
            Settings.AssignedCorporateIdentifier = string.Empty;
            Settings.IsStoreAssignmentSubmitted = false;
            // MinValue marks "never submitted" for both submission dates.
            Settings.LastAutoSubmittedChecklistsDate = DateTime.MinValue;
            Settings.LastManualSubmittedChecklistsDate = DateTime.MinValue;
            // Null clears the last metadata and bluetooth check times so the next check runs as if
            // for the first time.
            Settings.LastListUpdateCheckListServiceMetaDataCheck = null;
            Settings.LastListSubmitCheckListServiceMetaDataCheck = null;
            Settings.LastFetchBluetoothCheck = null;
            Settings.UserSetTemperatureScale = false;
            // The bluetooth device setting goes back to this value rather than being emptied.
            Settings.BluetoothDevice = "EMERSON";
            Settings.IsBluetoothDeviceChanged = false;
            Settings.JalvaviaClockStatus = string.Empty;
            AppConfig.SelectedLanguageCode = string.Empty;
        }
    }
}

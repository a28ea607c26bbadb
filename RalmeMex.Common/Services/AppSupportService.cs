/*
 * Decides whether the installed app version is at least the version published in the checklist
 * API's application configuration. CheckVersionAsync fetches the "ApplicationVersion" entry, turns
 * X wildcards into zeros, parses both versions, and stores the comparison in IsVersionAllowed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.Common.Services
{
    public class AppSupportService : IAppSupportService
    {
        public bool IsVersionAllowed { get; private set; }

        private const string ApplicationVersion = "ApplicationVersion";
        private readonly IMG365APIChecklistClientService ChecklistClientService;
        private readonly INotificationService NotificationService;

        public AppSupportService(IMG365APIChecklistClientService checklistClientService, INotificationService notificationService)
        {
            ChecklistClientService = checklistClientService;
            NotificationService = notificationService;
        }

        public async System.Threading.Tasks.Task CheckVersionAsync()
        {
            // When the device configuration is missing or CheckVersion is off, every version is
            // allowed.
            if (!(DeviceConfigurationsManager.Configuration?.CheckVersion ?? false))
            {
                IsVersionAllowed = true;
                return;
            }

            Version apiVersion = await GetApiVersionAsync();
            Version appVersion = GetMobileVersion();

            // System.Version comparison: app 2.3.1 against API "2.3.X" (read as 2.3.0) is allowed.
            // App "2.3" against 2.3.0 is not, because a missing build number sorts lower.
            // Exceptions from either parse leave IsVersionAllowed unchanged.
            IsVersionAllowed = appVersion.CompareTo(apiVersion) >= 0;
        }

        private Version GetMobileVersion()
        {
            if (!Version.TryParse(Settings.AppVersion, out Version mobileVersion))
                throw new ArgumentException($"Mobile Version has an invalid format '{Settings.AppVersion}'.");

            return mobileVersion;
        }

        private async System.Threading.Tasks.Task<Version> GetApiVersionAsync()
        {
            var apiConfig = await GetApiConfigAsync();

            if (apiConfig == null)
                throw new Exception("Unable to get API Config");

            // For example, "4.1.X" becomes "4.1.0", so a wildcard acts as the lowest value.
            apiConfig.ConfigurationValue = apiConfig.ConfigurationValue.Replace("X", "0").Replace("x", "0");

            if (!Version.TryParse(apiConfig.ConfigurationValue, out Version apiVersion))
                throw new ArgumentException($"API Version has an invalid format '{apiConfig.ConfigurationValue}'.");

            return apiVersion;
        }
             
        private async System.Threading.Tasks.Task<Bratero.CustomerAuditApplication.ApiModel.ApplicationConfigurationResponseModel> GetApiConfigAsync()
        {

            var response = await ChecklistClientService.GetApplicationConfiguration();

            // A null response or no matching entry yields null, which GetApiVersionAsync turns
            // into an exception.
            return response?.FirstOrDefault(m => m.ConfigurationName == ApplicationVersion);
        }
    }
}

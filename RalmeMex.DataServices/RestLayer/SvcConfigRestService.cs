/*
 * Keeps the app-wide AppConfig.ServiceConfig in step with the server and a local store keyed by
 * environment. The configuration fetch first loads the stored configuration, merges it, and, when
 * it has a last-sync time, sends that time as lastsyncdate. A server reply longer than three
 * characters rewrites the base addresses, is merged, gets a fresh sync time and is saved back. A
 * separate call downloads Bluetooth device definitions and, when the first one is flagged as
 * updated, replaces the stored devices. ReplaceBaseURL reads the current base address from
 * AppConfig.ServiceConfig, so it runs while the old address is still there, before the merge.
 */
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.Common.ExtensionMethods;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.RestLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using RalmeMex.Entities;
using Bratero.CustomerAuditApplication;
using System.Text;
using System.Threading.Tasks;
using RalmeMex.DataServices.Helpers;
using Prism;
using Prism.Ioc;

namespace RalmeMex.DataServices.RestLayer
{
    public class SvcConfigRestService : ISvcConfigRestService
    {
        /// <summary>
        /// Local store that the serialized configuration is read from and written back to, per
        /// environment.
        /// </summary>
        private readonly ISvcConfigDataService _svcConfigDataService;
        public SvcConfigRestService(ISvcConfigDataService svcConfigDataService)
        {
            _svcConfigDataService = svcConfigDataService;
        }
        public async Task FetchSvcConfigIfChanged(string selectedEnvironment = "1")
        {
            // Starts from the configuration endpoint. The lastsyncdate query is appended only when
            // a stored sync time exists, so a first run sends none.
            StringBuilder url = new StringBuilder(AppConfig.ServiceConfig.GetMobileConfiguration);

            string svcConfigData = _svcConfigDataService.FetchIfSvcConfigDataPresent(selectedEnvironment);
            if (!string.IsNullOrEmpty(svcConfigData))
            {
                SvcConfig svcConfig = JsonConvert.DeserializeObject<SvcConfig>(svcConfigData);
                if (!string.IsNullOrEmpty(svcConfig.MobileConfigurationLastSyncDateTime))
                {
                    AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = svcConfig.MobileConfigurationLastSyncDateTime;
                    url.Append($"?lastsyncdate={AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime}");
                }
                // Stored values are merged before the request, so AppConfig holds the saved
                // configuration even when the call throws or returns a short body.
                AppConfig.ServiceConfig.MergeConfig(svcConfig);
            }
            // Not wrapped in try/catch, so exceptions from the configuration call propagate to the
            // caller.
            await GetConfigDataRestCall(url.ToString(), selectedEnvironment);
            url.Clear();
        }

        public async Task FetchPyroMeterConfig(string version)
        {
            await GetPyroMeterConfigDataRestCall(version);
        }

        public async Task GetConfigDataRestCall(string url, string selectedEnvironment)
        {
            await Rest.Get<SvcConfig>(new Uri(url))
                          .WithTrackingIndicator("R1084")
                          .WithSuccessAction((res) =>
                          {
                              // Bodies of three characters or fewer are ignored, leaving both
                              // AppConfig and the store unchanged.
                              if (res.ResultContent.Length > 3)
                                  UpdateSvcConfig(res.ResultObject, selectedEnvironment);
                          })
                          .ExecuteAsync();
        }

        public async Task GetPyroMeterConfigDataRestCall(string version)
        {
            try
            {
                var url = new StringBuilder(AppConfig.ServiceConfig.GetBluetoothdevices);
                url.Append($"?version={version}");
                // For example, version 3 and account 42 give
                // GetBluetoothdevices?version=3&CorporateAccountId=42. Without an assigned
                // account, only the version is sent.
                if (!string.IsNullOrEmpty(Settings.AssignedCorporateAccountId))
                {
                    url.Append("&CorporateAccountId=" + Settings.AssignedCorporateAccountId);
                }
                await Rest.Get<List<Entities.BluetoothDevices>>(new Uri(url.ToString()))
                        .WithTrackingIndicator("R1128")
                        .WithSuccessAction((res) =>
                        {
                            // Only the first device's IsUpdated flag decides whether the whole
                            // list is saved.
                            if (res.ResultObject != null && res.ResultObject.Count > 0 && res.ResultObject[0].IsUpdated)
                            {
                                SavePyropmeterDetails(res.ResultObject);
                            }
                        })
                        .WithFailureAction((res) =>
                        {
                            // Thrown into the surrounding try and logged there, so a failed device
                            // download does not reach the caller.
                            throw new Exception("Unable to BluetoothConfigration: " + res.ResultException);
                        })
                        .ExecuteAsync();
            }
            catch (Exception e)
            {
                e.Log(GetType().FullName, "GetPyroMeterConfigDataRestCall");
            }
        }

        private static void SavePyropmeterDetails(List<Entities.BluetoothDevices> Details)
        {
            // An empty or null list returns before anything is deleted, so the stored devices are
            // kept.
            if (Details == null || Details.IsNullOrCountZero()) return;
            try
            {
                // Resolved from the Prism container at call time because this method is static and
                // has no injected repository.
                var Repository = PrismApplicationBase.Current.Container.Resolve<IBuletoothDeviceRepository>();
                if (Repository == null) return;
                // The table is cleared before inserting, so the store is replaced by the received
                // list rather than appended to. Null entries are skipped.
                Repository.DeleteAll();
                foreach (var item in Details)
                {
                    if (item == null) continue;
                    Repository.Find(new string[] { $"{item.FamilyId}" }, new string[] { "FamilyId" });
                    // Each insert is wrapped in Utility.AttemptAndRetry with 9 as its argument.
                    Utility.AttemptAndRetry(() => Repository.Insert(item), 9);
                }
            }
            catch (Exception e)
            {
                e.Log(nameof(SvcConfigRestService), nameof(SavePyropmeterDetails), $"DeviceTime: {DateTime.Now} ExceptionMessage: {e.Message}");
            }
        }

        /// <summary>
        /// Runs inside the success action with the server's configuration for the given
        /// environment.
        /// </summary>
        private void UpdateSvcConfig(SvcConfig res, string selectedEnvironment)
        {
            if (!string.IsNullOrEmpty(res.ChecklistAPIBaseAddress))
            {
                ReplaceBaseURL(AppConfig.ServiceConfig.ChecklistAPIBaseAddress, res.ChecklistAPIBaseAddress);
            }
            if (!string.IsNullOrEmpty(res.SecurityAPIBaseAddress))
            {
                ReplaceBaseURL(AppConfig.ServiceConfig.SecurityAPIBaseAddress, res.SecurityAPIBaseAddress);
            }

            AppConfig.ServiceConfig.MergeConfig(res);
            // The "s" format gives a sortable date-time without an offset. Once saved, this is the
            // value sent as lastsyncdate on the next fetch.
            AppConfig.ServiceConfig.MobileConfigurationLastSyncDateTime = DateTime.UtcNow.ToString("s");
            string svcConfigString = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
            // Saves the whole merged configuration, not just the server's reply, under the
            // selected environment.
            _svcConfigDataService.InsertOrUpdateSvcConfig(svcConfigString, selectedEnvironment);
        }

        /// <summary>
        /// Works by plain text replacement over the serialized configuration. With old base B1 and
        /// new base B2, any property containing B1, such as "B1/api/x", becomes "B2/api/x". The
        /// rebuilt object then replaces AppConfig.ServiceConfig.
        /// </summary>
        private void ReplaceBaseURL(string baseURLToBeChanged, string baseURLFromServer)
        {
            string svcConfigString = JsonConvert.SerializeObject(AppConfig.ServiceConfig);
            svcConfigString = svcConfigString.Replace(baseURLToBeChanged, baseURLFromServer);
            AppConfig.ServiceConfig = JsonConvert.DeserializeObject<SvcConfig>(svcConfigString);
        }
    }
}

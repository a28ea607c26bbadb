/*
 * Fetches a device's configuration from the server, stores it locally, and keeps the store
 * assignment and the department and checklist icon caches in step with it. A configuration fetch
 * can clear local tables and both icon folders when the location or app version changes; the icon
 * fetches then fill those same folders again. Results from the REST builders come back through
 * success and failure callbacks that write into local variables or `Settings`, so most methods
 * report their outcome through stored state rather than return values.
 * `GetDeviceConfigFromLocalDB` reads back the record the fetch stored under `Settings.DeviceId`.
 */
using AlviRel.Agent;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.Interfaces;
using Bratero.CustomerAuditApplication.RestServices;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Newtonsoft.Json.Linq;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace RalmeMex.DataServices
{
    /// <summary>
    /// DeviceConfigurationsService for fetching data
    /// </summary>
    public class DeviceConfigurationsService : IDeviceConfigurationsService
    {
        /// <summary>
        /// The device configuration storage
        /// </summary>
        private readonly IDeviceConfigurationsRepository _deviceConfigStoraage;

        /// <summary>
        /// The device platform
        /// </summary>
        private readonly IDevicePlatform _devicePlatform;

        /// <summary>
        /// The container
        /// </summary>
        private readonly IContainerProvider _container = PrismHelper.Instance.Container;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceConfigurationsService" /> class.
        /// </summary>
        /// <param name="deviceConfigStoraage">The device configuration storage.</param>
        /// <param name="devicePlatform">The device platform.</param>
        public DeviceConfigurationsService(IDeviceConfigurationsRepository deviceConfigStoraage, IDevicePlatform devicePlatform)
        {
            _deviceConfigStoraage = deviceConfigStoraage;
            _devicePlatform = devicePlatform;
        }

        /// <summary>
        /// Gets all device configuration from server asynchronous.
        /// </summary>
        /// <param name="existingConfiguration">The existing configuration.</param>
        /// <returns></returns>
        public async Task<DeviceConfiguration> GetAllDeviceConfigurationFromServerAsync(string identifier, DeviceConfiguration existingConfiguration = null, bool isDeviceId = true)
        {
            // Check token
            if (_container != null && string.IsNullOrEmpty(await _container.Resolve<ISessionManager>().GetToken()))
            {
                // A missing session token gives the same null result as a failed fetch, and no
                // request is sent.
                return null;
            }

            Instrumentation.StartTimerWithName("GetAllDeviceConfigurationFromServerAsync");
            var deviceConfUrl = new StringBuilder();
            // The stored `Settings.DeviceId` wins; the platform's own device ID is used only when
            // the setting is null or empty.
            string deviceId = !string.IsNullOrEmpty(Settings.DeviceId) ? Settings.DeviceId : _container.Resolve<IDevicePlatform>()?.GetDeviceID();

            // `isDeviceId` picks the query key: true gives `<fetch url>?deviceId=D1` from the
            // resolved device ID, false gives `<fetch url>?locationIdentifier=` followed by
            // `identifier`.
            if (isDeviceId)
            {
                deviceConfUrl.Append(ServiceConfig.DeviceConfigurationFetchUrl);
                deviceConfUrl.Append("?");
                deviceConfUrl.Append("deviceId=");
                deviceConfUrl.Append(deviceId);
            }
            else
            {
                deviceConfUrl.Append(ServiceConfig.DeviceConfigurationFetchUrl);
                deviceConfUrl.Append("?");
                deviceConfUrl.Append("locationIdentifier=");
                deviceConfUrl.Append(identifier);
            }

            // This early exit applies only to the device-ID form; a location lookup goes ahead
            // even if `identifier` is empty.
            if (isDeviceId && string.IsNullOrEmpty(deviceId))
            {
                return null;
            }

            var url = new Uri(deviceConfUrl.ToString());

            // Stays null unless the success callback finds a non-empty list, so failures and empty
            // responses both return null.
            DeviceConfiguration configs = null;
            await Rest
                .Get<AllDeviceConfigurations>(url)
                .WithTrackingIndicator("R1030")
                .WithConnectivityPrecheck()
                .WithSuccessAction(res =>
                {
                    if (res.ResultObject.DeviceConfigurationsList != null)
                    {
                        // Only the first configuration in the server list is used; any others are
                        // ignored.
                        configs = res.ResultObject.DeviceConfigurationsList.FirstOrDefault();

                        if (configs != null)
                        {
                            // Local data is wiped when the server location differs from the
                            // existing one (case-insensitive), or when the app version differs
                            // from the recorded DB version. For example, LocalDbVersion "1.0" with
                            // AppVersion "1.1" triggers it. With no existing configuration, only
                            // the version test applies.
                            if ((existingConfiguration != null && !string.Equals(existingConfiguration.LocationId, configs.LocationId, StringComparison.OrdinalIgnoreCase)) || Settings.AppVersion != Settings.LocalDbVersion)
                            {
                                // Remove Old Table Entries
                                MGMDatabase.CleanupDatabaseEntries();
                                // Recording the current version makes the version-driven cleanup
                                // run once per app version instead of on every fetch.
                                Settings.LocalDbVersion = Settings.AppVersion;

                                var imageFileManager = Settings.Container.Resolve<IImageFileManager>();
                                // These folder names are the ones the department and checklist
                                // icon downloads below write into, so those downloads repopulate
                                // them for the new location.
                                imageFileManager.DeleteImagesFolder("CustomDepartmentIcons");
                                imageFileManager.DeleteImagesFolder("CustomChecklistsIcons");
                            }
                            // The stored record carries the local device ID rather than the
                            // server's. This matches the key used for the insert below and for
                            // `GetDeviceConfigFromLocalDB`.
                            if (configs.DeviceId == null || configs.DeviceId != Settings.DeviceId)
                            {
                                configs.DeviceId = Settings.DeviceId;
                            }

                            var LoggingService = _container.Resolve<ILoggingService>();
                            LoggingService.SendEvent("SESSION_TIMEOUT_DURATION", configs.SessionDuration.ToString(), Settings.AppVersion, Settings.UserRole, Settings.AssignedStoreName);

                            // Keyed by `Settings.DeviceId`, so each new fetch replaces the
                            // previous record for this device.
                            _deviceConfigStoraage.InsertOrReplace(Settings.DeviceId, configs);
                        }
                    }
                })
                .ExecuteAsync();
            Instrumentation.StopTimerWithName("GetAllDeviceConfigurationFromServerAsync");
            deviceConfUrl.Clear();
            return configs;
        }

        /// <summary>
        /// Sets the store assignment asynchronous.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="locationIdentifier">The location identifier.</param>
        /// <returns></returns>
        public async Task SetStoreAssignment(string deviceId, string locationIdentifier)
        {
            // With no location there is nothing to submit, so the flag is cleared and no request
            // is made.
            if (string.IsNullOrEmpty(locationIdentifier))
            {
                Settings.IsStoreAssignmentSubmitted = false;
                return;
            }
            // The device and location IDs travel both in the query string and in the JSON body,
            // which is an array holding one object.
            var serviceLocationUrl = new StringBuilder($"{ServiceConfig.ServiceLocationUrl}?deviceId={deviceId}&locationIdentifier={locationIdentifier}");
            var locationUrl = new Uri(serviceLocationUrl.ToString());
            JArray jsonArray = new JArray()
            {
                new JObject()
                {
                    { "deviceId", deviceId },
                    { "locationIdentifier", locationIdentifier }
                }
            };
            var content = new StringContent(jsonArray.ToString(), System.Text.Encoding.UTF8, "application/json");

            await Rest
                .Post<string, StringContent>(locationUrl, content)
                .WithTrackingIndicator("R1031")
                .WithConnectivityPrecheck(true, async res =>
                {
                    // When the connectivity precheck fails, the submission counts as not done and
                    // a no-connection alert is shown.
                    Settings.IsStoreAssignmentSubmitted = false;
                    await Settings.Container.Resolve<INetworkStateManager>().DisplayNoConnectionAlert1("R1031");
                })
                .WithSendContentType(RestBuilder.SendContentType.JSON, res => new StringContent(jsonArray.ToString(), Encoding.UTF8, "application/json"))
                .WithSuccessAction(res =>
                {
                    // The only outcome the caller can observe is this flag; the method itself
                    // returns nothing.
                    Settings.IsStoreAssignmentSubmitted = true;
                })
                .WithFailureAction(res =>
                {
                    Settings.IsStoreAssignmentSubmitted = false;
                })
                .ExecuteAsync();
            serviceLocationUrl.Clear();
        }

        /// <summary>
        /// Gets the department names from server.
        /// </summary>
        /// <returns></returns>
        public async Task<List<Department>> GetAllDepartmentsOfCurrentStoreAsync(string locationId)
        {
            Instrumentation.StartTimerWithName("GetAllDepartmentsOfCurrentStoreAsync");
            StringBuilder departmentUrl = new StringBuilder(ServiceConfig.DepartmentNamesUrl);
            departmentUrl.Append("?locationIdentifier=");
            departmentUrl.Append(locationId);
            // A Forbidden status is routed to a null handler rather than the success action.
            var response = await Rest.Get<List<Department>>(new Uri(departmentUrl.ToString()))
                .WithTrackingIndicator("R1032")
                .WithStatusResponse(System.Net.HttpStatusCode.Forbidden, null)
                .WithConnectivityPrecheck()
                .WithSuccessAction(async res =>
                {
                    // Passing true makes the icon download also upsert the departments and raise
                    // the icon-update event.
                    await DownloadDepartMentIcons(res.ResultObject, true).ConfigureAwait(false);
                })
                .ExecuteAsync();
            departmentUrl.Clear();
            Instrumentation.StopTimerWithName("GetAllDepartmentsOfCurrentStoreAsync");
            /* Getting the unique list by comparing the "ListAreaTextId" using this linq library function
             * The linq statement may look little confusing but all its doing is
             * 1: Collecting the list 
             * 2: Grouping it by ListAreaTextId meaning comparing and discarding duplicates
             * 3: And picking up the first item from the group (which will be always one item since we removed duplicates in the previous step)
             */
            return response.ResultObject?.GroupBy(x => x.ListAreaTextId)
                .Select(t => t.First())
                .ToList();
        }

        /// <summary>
        /// Starts one download per department that has an `IconUri`, and runs them concurrently.
        /// Each task yields a pair of department name and local path, which is matched back to the
        /// department by `ListAreaName` to set `CustomIconLocalPath`. Files in the folder that are
        /// no longer referenced are then deleted.
        /// </summary>
        private async Task DownloadDepartMentIcons(List<Department> adepartmet, bool aSendUpdate = false)
        {
            var imgFm = Settings.Container.Resolve<IImageFileManager>();
            var imageTasks = new List<Task<KeyValuePair<string, string>>>();
            foreach (Department department in adepartmet)
            {
                if (department.IconUri != null)
                {
                    Task<KeyValuePair<string, string>> imagetask = imgFm.DownloadImageIfUpdated(department.ListAreaName, department.IconUri.ToString(), department.IconUpdatedDateTime, department.AreaIconName, "CustomDepartmentIcons");
                    imageTasks.Add(imagetask);
                }
            }

            var resultImages = await Task.WhenAll(imageTasks);
            for (int i = 0; i < resultImages.Length; i++)
            {
                var department = resultImages[i];
                // An empty path leaves the department's existing `CustomIconLocalPath` untouched.
                if (!string.IsNullOrEmpty(department.Value))
                    adepartmet.Where(dpt => dpt.ListAreaName.CompareTo(department.Key) == 0).FirstOrDefault().CustomIconLocalPath = department.Value;
            }

            if (imgFm != null)
            {
                // Only non-empty paths are kept, so every other file in `CustomDepartmentIcons` is
                // treated as unused and removed.
                var responsePaths = adepartmet.Select(val => val.CustomIconLocalPath).Where(x => !string.IsNullOrEmpty(x)).ToList();

                imgFm.DeleteUnusedImages("CustomDepartmentIcons", responsePaths);
            }

            if (aSendUpdate)
            {
                // The same deduplication as the public method, keeping the first department for
                // each `ListAreaTextId`, so the upsert never sees two rows with the same text ID.
                var departments = adepartmet?
                .GroupBy(t => t.ListAreaTextId)
                .Select(x => x.First())
                .ToList();

                // The upsert is skipped when the department table has not been created, but the
                // update event is still raised.
                if (MGMDatabase.TableExists<Department>())
                {
                    Settings.Container.Resolve<IDepartmentsRepository>().UpsertAll(departments);
                }

                ChecklistEvents.SendUpdateDepartmentIcons(this, null);
            }
        }

        /// <summary>
        /// Gets the checklist custom icons for current store asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task GetChecklistCustomIconsOfCurrentStoreAsync(string locationId)
        {
            try
            {
                // The location ID is appended straight onto the URL, with no query key added here.
                var serverurl = ServiceConfig.ChecklistCustomIconFetchUrl + locationId;
                StringBuilder checklistIconUrl = new StringBuilder(serverurl);

                await Rest.Get<List<ChecklistType>>(new Uri(checklistIconUrl.ToString()))
                .WithTrackingIndicator("R1033")
                .WithStatusResponse(System.Net.HttpStatusCode.Forbidden, null)
                .WithConnectivityPrecheck()
                .WithSuccessAction(async res =>
                {
                    // Both branches download the same list. They differ only in whether the
                    // continuation resumes without the captured context.
                    if (Settings.LastListUpdateCheckListServiceMetaDataCheck == null || Settings.LastListUpdateCheckListServiceMetaDataCheck == DateTime.MinValue)
                    {
                        await DownloadChecklistIcons(res.ResultObject).ConfigureAwait(false);
                    }
                    else
                    {
                        await DownloadChecklistIcons(res.ResultObject);
                    }

                })
                .ExecuteAsync();
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so callers never see a failure from this
                // method.
                ex.Log(GetType().FullName, "GetChecklistCustomIconsOfCurrentStoreAsync");
            }
        }

        private async Task DownloadChecklistIcons(List<ChecklistType> checklistTypes)
        {
            var imgFm = Settings.Container.Resolve<IImageFileManager>();
            var imageTasks = new List<Task<KeyValuePair<string, string>>>();
            foreach (var checklistType in checklistTypes)
            {
                // Spaces in the list type become underscores, e.g. "Food Safety" gives key
                // `Food_Safety` and file `Food_Safety.png`.
                var fileName = $"{checklistType.ListType.Replace(" ", "_")}.png";
                if (checklistType.IconUri != null)
                {
                    Task<KeyValuePair<string, string>> imageTask = imgFm.DownloadImageIfUpdated(checklistType.ListType.Replace(" ", "_"), checklistType.IconUri, checklistType.IconUpdatedDateTime, fileName, "CustomChecklistsIcons");
                    imageTasks.Add(imageTask);
                }
                else
                {
                    // A checklist type with no icon URI has its cached icon deleted, so icons
                    // removed on the server disappear locally.
                    imgFm.DeleteImage(fileName, "CustomChecklistsIcons");
                }
            }
            // Only waits for completion; the returned name and path pairs are not used.
            await Task.WhenAll(imageTasks);
        }

        /// <summary>
        /// Gets the device configuration from the local database.
        /// </summary>
        /// <returns></returns>
        public DeviceConfiguration GetDeviceConfigFromLocalDB()
        {
            // Uses the same key that the server fetch stores under.
            return _deviceConfigStoraage.FetchDeviceConfigurations(Settings.DeviceId);
        }
    }
}

/*
 * Stores and loads per-device configuration, keeping the DeviceConfigurations rows, the
 * CustomTempGaugeSettings rows and, through the translation service, the configured languages in
 * step. FetchDeviceConfigurations maps the first row whose DeviceId matches. InsertOrReplace first
 * deletes the old device and gauge rows and inserts the new configuration. It then saves languages
 * when any are given, and finally inserts a fresh gauge row built from the model's eight
 * temperature limits. Saving can also change the app-wide temperature scale. Both methods log
 * exceptions instead of throwing, so a failure partway leaves the steps already run in place.
 */
using System;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.DataServices.Repositories;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Mappers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using Bratero.CustomerAuditApplication;
using Core = RalmeMex.Common.Core;

namespace RalmeMex.DataServices.DataLayer.ConfigStorageServices
{
    public class DeviceConfigurationsRepository: BaseRespository<DeviceConfigurations>, IDeviceConfigurationsRepository
    {
        /// <summary>
        /// Handles the gauge settings rows, which are tied to a device through their DeviceId
        /// foreign key.
        /// </summary>
        private readonly ICustomTempGaugeStorageService _customTempGaugeStorageService;
        private readonly ITranslationDataService _translationDataService;
        private readonly IDeviceConfigurationMapper _deviceConfigurationMapper;

        public DeviceConfigurationsRepository(ISqlite sqlite, ICustomTempGaugeStorageService customGuageStorageService, ITranslationDataService translationDataService, IDeviceConfigurationMapper deviceConfigurationMapper) : base(sqlite)
        {
            TableName = "DeviceConfigurations";
            // DeviceId is the primary key, and the single-argument Delete in InsertOrReplace is
            // given a DeviceId value; LocationId is the foreign key.
            PrimaryKeyName = "DeviceId";
            ForeignKeyName = "LocationId";
            _customTempGaugeStorageService = customGuageStorageService;
            _translationDataService = translationDataService;
            _deviceConfigurationMapper = deviceConfigurationMapper;
        }

        public DeviceConfiguration FetchDeviceConfigurations(string deviceId)
        {
            PerfLogger.StartLog("DeviceConfigurationsRepository.FetchDeviceConfigurations", "Start DeviceConfigurationsRepository.FetchDeviceConfigurations");
            try
            {
                var deviceConfigurations =
                    MGMDatabase.DbConnection.Table<DeviceConfigurations>().Where(i => i.DeviceId == deviceId).ToList();

                // Only the first matching row is mapped. An empty result falls through to the
                // final return null.
                if(deviceConfigurations != null && deviceConfigurations.Count > 0)
                {
                    return _deviceConfigurationMapper.Map(deviceConfigurations[0],true);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FetchDeviceConfigurations");
            }
            finally
            {
                // Runs on the success path, the error path and the not-found path alike, so every
                // start log gets its end log.
                PerfLogger.EndLog("DeviceConfigurationsRepository.FetchDeviceConfigurations", "End DeviceConfigurationsRepository.FetchDeviceConfigurations", false);
            }
            return null;
        }

        public void InsertOrReplace(string deviceId, DeviceConfiguration deviceConf)
        {
            PerfLogger.StartLog("CustomTempGuageStorageService.InsertOrReplace", "Start CustomTempGuageStorageService.InsertOrReplace");
            try
            {
                if (deviceConf != null)
                {
                    // Writes the id onto the caller's model, so the mapped entity carries the same
                    // key as the rows deleted next.
                    deviceConf.DeviceId = deviceId;
                    // Deleting the device row and all of its gauge rows first makes this a
                    // replace. Calling it twice for one device leaves one configuration row and
                    // one gauge row, not duplicates.
                    Delete(deviceId);
                    _customTempGaugeStorageService.Delete(deviceId,StorageKeyType.ForeignKey);
                    var deviceConfigurations = _deviceConfigurationMapper.Map(deviceConf);
                    Insert(deviceConfigurations);
                    // Languages are saved only when the list has items; with a null or empty list
                    // this method does not call the translation service.
                    if (deviceConf.ConfiguredLanguages != null && deviceConf.ConfiguredLanguages.Any())
                    {
                        _translationDataService.SaveLanguages(deviceId, deviceConf.ConfiguredLanguages);
                    }
                    // The gauge settings are rebuilt from the configuration's flat temperature
                    // fields, replacing any settings object the caller had attached.
                    deviceConf.CustomTempGaugeSettings = new Models.CustomTempGaugeSettings();
                    deviceConf.CustomTempGaugeSettings.ColdHoldingLowTemperature = deviceConf.ColdHoldingLowTemperature;
                    deviceConf.CustomTempGaugeSettings.ColdHoldingHighTemperature = deviceConf.ColdHoldingHighTemperature;
                    deviceConf.CustomTempGaugeSettings.CoolingLowTemperature = deviceConf.CoolingLowTemperature;
                    deviceConf.CustomTempGaugeSettings.CoolingHighTemperature = deviceConf.CoolingHighTemperature;
                    deviceConf.CustomTempGaugeSettings.HotHoldingLowTemperature = deviceConf.HotHoldingLowTemperature;
                    deviceConf.CustomTempGaugeSettings.HotHoldingHighTemperature = deviceConf.HotHoldingHighTemperature;
                    deviceConf.CustomTempGaugeSettings.CookingLowTemperature = deviceConf.CookingLowTemperature;
                    deviceConf.CustomTempGaugeSettings.CookingHighTemperature = deviceConf.CookingHighTemperature;

                    // The device's scale is applied only when the user has not chosen one. The
                    // comparison is case-sensitive, so any value other than "c" (for example "C"
                    // or "f") selects Fahrenheit.
                    if (!Core.Settings.UserSetTemperatureScale)
                    {
                        Core.Settings.SelectedTemperatureScale = deviceConf.TemperatureScaleDisplay == "c" ? AppConfig.TemperatureMeasurementUnits.Celsius : AppConfig.TemperatureMeasurementUnits.Fahrenheit;
                    }
                    var deviceConfig = CustomTempGaugeSettingsMapper.Map(deviceConf.CustomTempGaugeSettings);
                    // Key is zeroed and DeviceId is set, so the new row is linked to the device
                    // whose gauge rows were deleted above.
                    deviceConfig.Key = 0;
                    deviceConfig.DeviceId = deviceId;
                    this._customTempGaugeStorageService.Insert(deviceConfig);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and the end log below still runs.
                ex.Log(GetType().FullName, "InsertOrReplace");
            }           
            PerfLogger.EndLog("CustomTempGuageStorageService.InsertOrReplace", "End CustomTempGuageStorageService.InsertOrReplace", false);
        }
    }
}

/*
 * Translates the device configuration between its storage entity and its app model, field by
 * field, upper-casing the location id in both directions. The mapper is built with a languages
 * repository and a custom temperature gauge storage service. Only the entity-to-model direction
 * uses them, and only when asked, to attach the configured languages and the custom gauge settings
 * looked up by device id. The model-to-entity direction copies neither of those two, so they never
 * reach the returned entity. A null input gives null in both directions.
 */
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Mappers;
using RalmeMex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Bratero.CustomerAuditApplication;
using Prism.Ioc;
using RalmeMex.Common.Core;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// The constructor takes the two lookups that the entity-to-model mapping reads.
    /// </summary>
    public class DeviceConfigurationMapper : IDeviceConfigurationMapper
    {
        /// <summary>
        /// Read in the entity-to-model direction to list the languages configured for a device.
        /// </summary>
        readonly ILanguagesRepository _languagesRepository;
        /// <summary>
        /// Read in the entity-to-model direction to find the custom temperature gauge settings for
        /// a device.
        /// </summary>
        readonly ICustomTempGaugeStorageService _customTempGaugeStorageService;
        /// <summary>
        /// Stores both dependencies as given, with no null check; a null one fails only when a
        /// related-table lookup runs.
        /// </summary>
        public DeviceConfigurationMapper(ILanguagesRepository languagesRepository,
            ICustomTempGaugeStorageService customTempGaugeStorageService)
        {
            _languagesRepository = languagesRepository;
            _customTempGaugeStorageService = customTempGaugeStorageService;
        }

        /// <summary>
        /// Model to entity. A null model gives null; otherwise LocationId must not be null, because
        /// ToUpper is called on it and would throw.
        /// </summary>
        public Entities.DeviceConfigurations Map(Models.DeviceConfiguration model)
        {
            if(model == null)
            {
                return null;
            }

            // Copies every scalar setting: the four temperature ranges as low and high pairs, the
            // green, red and yellow bands each with a color code, minimum and maximum, the app
            // settings and the product activation fields. LocationId is upper-cased with the
            // current culture, so "ab12" becomes "AB12", the same as in the entity-to-model
            // direction. ConfiguredLanguages and CustomTempGaugeSettings are not copied.
            return new Entities.DeviceConfigurations
            {
                DeviceId = model.DeviceId,
                LocationId = model.LocationId.ToUpper(),
                LocationName = model.LocationName,
                AutoRecurringWaitMinutes = model.AutoRecurringWaitMinutes,
                EnableBluetoothTemperatureDevice = model.EnableBluetoothTemperatureDevice,
                EnableCriticalItemDisplay = model.EnableCriticalItemDisplay,
                /*Celcius Temperature values*/
                ColdHoldingHighTemperature = model.ColdHoldingHighTemperature,
                ColdHoldingLowTemperature = model.ColdHoldingLowTemperature,                
                CookingHighTemperature = model.CookingHighTemperature,                
                CookingLowTemperature = model.CookingLowTemperature,                
                CoolingHighTemperature = model.CoolingHighTemperature,                
                CoolingLowTemperature = model.CoolingLowTemperature,                
                HotHoldingHighTemperature = model.HotHoldingHighTemperature,                
                HotHoldingLowTemperature = model.HotHoldingLowTemperature,

                SessionDuration = model.SessionDuration,
                MeasureButtonStart = model.MeasureButtonStart,
                DefaultPyrometer = model.DefaultPyrometer,
                DefaultPyrometerV2 = model.DefaultPyrometerV2,
                DefaultPyrometerV3 = model.DefaultPyrometerV3,                
                TemperatureScaleDisplay = model.TemperatureScaleDisplay,
                RegenListWithPreferredRange = model.RegenListWithPreferredRange,
                EnableComments = model.EnableComments,
                EnableClearChecklist = model.EnableClearChecklist,
                RetainPyrometerConnection = model.RetainPyrometerConnection,
                EnableResetBYOD = model.EnableResetBYOD,
                EnableUserManagement = model.EnableUserManagement,
                HideComplianceMetrics = model.HideComplianceMetrics,
                HideChecklistSubmitted = model.HideChecklistSubmitted,
                LargeTempTextIsOn = model.LargeTempTextIsOn,
                EnableCustomerPortalForReports = model.EnableCustomerPortalForReports,
                EnableDailyPendingChecklist = model.EnableDailyPendingChecklist,
                CheckVersion = model.CheckVersion,                                

                GreenColorCode = model.GreenColorCode,
                GreenMaximum = model.GreenMaximum,
                GreenMinimum = model.GreenMinimum,

                RedColorCode = model.RedColorCode,
                RedMaximum = model.RedMaximum,
                RedMinimum = model.RedMinimum,

                YellowColorCode = model.YellowColorCode,
                YellowMaximum = model.YellowMaximum,
                YellowMinimum = model.YellowMinimum,
                DefaultLanguage = model.DefaultLanguage,

                /*App Settings*/
                EnableSendUsMessageCheckbox = model.EnableSendUsMessageCheckbox,
                EnableInStoreService = model.EnableInStoreService,
                EnablePhoneNumber = model.EnablePhoneNumber,
                SendUsMessageUrl = model.SendUsMessageUrl,
                PhoneNumber = model.PhoneNumber,
                PhoneNumberId = model.PhoneNumberId,
                RtmType = model.RtmType,
                /* For product activation*/
                ProductActivationCheckbox = model.ProductActivationCheckbox,
                ProductActivationKey = model.ProductActivationKey,
                ProductCompanyName = model.ProductCompanyName,
                EnableRtm = model.EnableRtm
            };
        }

        /// <summary>
        /// Entity to model. fetchRelatedTable defaults to true; passing false returns only the
        /// scalar fields, skips both storage lookups and leaves ConfiguredLanguages and
        /// CustomTempGaugeSettings unset.
        /// </summary>
        public Models.DeviceConfiguration Map(Entities.DeviceConfigurations entity, bool fetchRelatedTable = true)
        {
            if (entity == null)
            {
                return null;
            }

            // Uses the same field list as the model-to-entity direction and again upper-cases
            // LocationId. A model mapped to an entity and back therefore keeps every scalar value,
            // with the location id in upper case.
            var deviceConfiguration = new Models.DeviceConfiguration
            {
                DeviceId = entity.DeviceId,
                LocationId = entity.LocationId.ToUpper(),
                LocationName = entity.LocationName,
                AutoRecurringWaitMinutes = entity.AutoRecurringWaitMinutes,
                EnableBluetoothTemperatureDevice = entity.EnableBluetoothTemperatureDevice,
                EnableCriticalItemDisplay = entity.EnableCriticalItemDisplay,
                /*Celcius Temperature values*/
                ColdHoldingHighTemperature = entity.ColdHoldingHighTemperature,
                ColdHoldingLowTemperature = entity.ColdHoldingLowTemperature,                
                CookingHighTemperature = entity.CookingHighTemperature,                
                CookingLowTemperature = entity.CookingLowTemperature,                
                CoolingHighTemperature = entity.CoolingHighTemperature,                
                CoolingLowTemperature = entity.CoolingLowTemperature,                
                HotHoldingHighTemperature = entity.HotHoldingHighTemperature,               
                HotHoldingLowTemperature = entity.HotHoldingLowTemperature,
                /*App Setting*/
                SessionDuration = entity.SessionDuration,
                MeasureButtonStart = entity.MeasureButtonStart,
                CheckVersion = entity.CheckVersion,
                EnableComments = entity.EnableComments,
                EnableClearChecklist = entity.EnableClearChecklist,
                RetainPyrometerConnection = entity.RetainPyrometerConnection,
                EnableResetBYOD = entity.EnableResetBYOD,
                EnableUserManagement = entity.EnableUserManagement,
                HideComplianceMetrics = entity.HideComplianceMetrics,
                RegenListWithPreferredRange = entity.RegenListWithPreferredRange,
                HideChecklistSubmitted = entity.HideChecklistSubmitted,
                LargeTempTextIsOn = entity.LargeTempTextIsOn,
                EnableCustomerPortalForReports = entity.EnableCustomerPortalForReports,
                DefaultPyrometer = entity.DefaultPyrometer,
                DefaultPyrometerV2 = entity.DefaultPyrometerV2,
                DefaultPyrometerV3 = entity.DefaultPyrometerV3,
                TemperatureScaleDisplay = entity.TemperatureScaleDisplay,
                EnableDailyPendingChecklist = entity.EnableDailyPendingChecklist,

                GreenColorCode = entity.GreenColorCode,
                GreenMaximum = entity.GreenMaximum,
                GreenMinimum = entity.GreenMinimum,

                RedColorCode = entity.RedColorCode,
                RedMaximum = entity.RedMaximum,
                RedMinimum = entity.RedMinimum,

                YellowColorCode = entity.YellowColorCode,
                YellowMaximum = entity.YellowMaximum,
                YellowMinimum = entity.YellowMinimum,
                DefaultLanguage = entity.DefaultLanguage,

                /*App Settings*/
                EnableSendUsMessageCheckbox = entity.EnableSendUsMessageCheckbox,
                EnableInStoreService = entity.EnableInStoreService,
                EnablePhoneNumber = entity.EnablePhoneNumber,
                SendUsMessageUrl = entity.SendUsMessageUrl,
                PhoneNumber = entity.PhoneNumber,
                PhoneNumberId = entity.PhoneNumberId,
                RtmType = entity.RtmType,
                /* For product activation*/
                ProductActivationCheckbox = entity.ProductActivationCheckbox,
                ProductActivationKey = entity.ProductActivationKey,
                ProductCompanyName = entity.ProductCompanyName,
                EnableRtm = entity.EnableRtm
            };


            if (fetchRelatedTable)
            {
                // Languages are keyed by the device id, and StorageKeyType.DeviceId names the key
                // the lookup matches on.
                var entityLanguages = _languagesRepository.FindAll(entity.DeviceId, StorageKeyType.DeviceId);
                // ConfiguredLanguages is assigned only when at least one language is found; for a
                // null or empty result it keeps whatever value the model starts with.
                if (entityLanguages != null && entityLanguages.Any())
                {
                    deviceConfiguration.ConfiguredLanguages = new List<Models.Languages>();
                    // Each stored language is converted with LanguageMapper, in the order the
                    // repository returns them.
                    foreach (var language in entityLanguages)
                    {
                        deviceConfiguration.ConfiguredLanguages.Add(LanguageMapper.Map(language));
                    }
                }

                // One gauge settings record is looked up per device id; when none exists,
                // CustomTempGaugeSettings is left unset.
                var customTempGaugeEntity = _customTempGaugeStorageService.Find(entity.DeviceId, StorageKeyType.DeviceId);
                if (customTempGaugeEntity != null)
                  deviceConfiguration.CustomTempGaugeSettings = CustomTempGaugeSettingsMapper.Map(customTempGaugeEntity);
            }

            return deviceConfiguration;
        }

    }
}

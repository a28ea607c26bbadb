/*
 * Holds service endpoints, role names, keys and switches as a plain property bag, almost all as
 * text. Numbers such as the request timeout and switches such as EnableAlviRel must be parsed by
 * whoever reads them. MergeConfig walks every public property by reflection and overlays values
 * from a second instance onto this one. A merge can add or replace values but never clear them, so
 * an instance merged with a later source keeps every setting that source leaves blank.
 */
using System.Reflection;

namespace RalmeMex.Common
{
    /// <summary>
    /// The service configuration: base addresses, endpoint URLs, roles and keys, read from the
    /// embedded RalmeMex.Data.SvcConfig.*.json file named by Constants.SVC_CONFIG_FILE and merged
    /// with what the mobile configuration service sends.
    /// </summary>
    public class SvcConfig
    {
        /// <summary>
        /// Kept as text; nothing in this class checks that it holds a number.
        /// </summary>
        public string APIRequestTimeOut { get; set; }

        public string AZUADValidateAccessToken { get; set; }

        public string ActivateStoreUserUrl { get; set; }

        public string AllDepartmentsWithTrainingsUrl { get; set; }

        public string AlviRelEUMKey { get; set; }

        public string AuthenticationUrl { get; set; }

        public string B2cUserProfileUrl { get; set; }

        public string BrateroFederatedAssociateUsers { get; set; }

        public string BrateroFederatedManagerUsers { get; set; }

        public string ChecklistAPIBaseAddress { get; set; }

        public string ChecklistBlobUrl { get; set; }

        public string ChecklistCustomIconFetchUrl { get; set; }

        public string CorrectiveActionRole { get; set; }

        public string CreateNewUser { get; set; }

        public string CreateWorkflowInstancesUrl { get; set; }

        public string DeactivateStoreUserUrl { get; set; }

        public string DepartmentNamesUrl { get; set; }

        public string DepartmentTrainingsUrl { get; set; }

        public string DeviceConfigurationFetchUrl { get; set; }

        public string DeviceLocationCheck { get; set; }

        public string DownloadChecklistAreaMetadataURL { get; set; }

        public string DownloadPaginatedChecklistReportURL { get; set; }

        /// <summary>
        /// A text switch, unlike SyncAPPDLogs and SyncAzureLogs. MergeConfig copies it whenever the
        /// other text is non-empty, so an incoming "false" does replace a stored "true".
        /// </summary>
        public string EnableAlviRel { get; set; }

        public string EndBatchWorkFlow { get; set; }

        public string EnterpriseCorrectiveActionUrl { get; set; }

        public string Environment { get; set; }

        public string FoodServiceIntelRole { get; set; }

        public string FoodServiceIntelUrl { get; set; }

        public string GetAZADBearerbyRefreshTokenURL { get; set; }

        public string GetAllTimezones { get; set; }

        public string GetAllTranslations { get; set; }

        public string GetAllTranslationsV2 { get; set; }

        public string GetBearerbyRefreshTokenURL { get; set; }

        public string GetBluetoothdevices { get; set; }

        public string GetEBXUsersFetchUrl { get; set; }

        public string GetFederatedCompanyLoginUrls { get; set; }

        public string GetFoodItemCorrectiveAction { get; set; }

        public string GetIsFoodItemCorrectiveActionRequired { get; set; }

        public string GetJalvaviaClockStatusUrl { get; set; }

        public string GetLocalisationLanguages { get; set; }

        public string GetLocalisationLanguagesForLogin { get; set; }

        public string GetLocalizedText { get; set; }

        public string GetMobileConfiguration { get; set; }

        public string GetReportingLanguageCode { get; set; }

        public string GetReportsForMobile { get; set; }

        public string GetStaticResourceValues { get; set; }

        public string GetUserLevelLanguage { get; set; }

        public string JitLogoutUrl { get; set; }

        public string LobsterInkRole { get; set; }

        public string LobsterInkUrl { get; set; }

        public string LocationTimezoneUrl { get; set; }

        /// <summary>
        /// Text like the rest, so MergeConfig copies any non-empty value without comparing dates.
        /// </summary>
        public string MobileConfigurationLastSyncDateTime { get; set; }

        public string NotificationHubConnectionStringMelviVik { get; set; }

        public string NotificationHubNameMelviVik { get; set; }

        public string NotificationTags { get; set; }

        public string OktaDeleteSessionUrl { get; set; }

        public string OktaSparkClientId { get; set; }

        public string OktaSparkOpenIdUrl { get; set; }

        public string OktaSparkRedirectURL { get; set; }

        public string OktaUserPermissionUrl { get; set; }

        public string PellaTorRole { get; set; }

        public string PingTestUrl { get; set; }

        public string PnPRole { get; set; }

        public string PowerBILoginURLV2 { get; set; }

        public string RemoveDeviceStoreAssignmentUrl { get; set; }

        public string SSOTYPE { get; set; }

        public string SaveDevicePNSDetailsUrl { get; set; }

        public string SaveStoreNewUserUrl { get; set; }

        public string SecurityAPIBaseAddress { get; set; }

        public string ServiceLocationUrl { get; set; }

        public string ServiceRequestQsrUrl { get; set; }

        public string SetStoreUserPasswordUrl { get; set; }

        public string SetUserLevelLanguage { get; set; }

        /// <summary>
        /// Another text switch: any non-empty incoming value, whatever it says, replaces the
        /// current one during a merge.
        /// </summary>
        public string ShouldUseDefaultDateFormatForReportDownload { get; set; }

        public string SparkB2CAuthorizationUrl { get; set; }

        public string SparkB2CRedirectUrl { get; set; }

        public string SparkLogoutUrl { get; set; }

        public string SubmitChecklistEvenHubNamespace { get; set; }

        public string SubmitChecklistEventHubName { get; set; }

        public string SubmitChecklistEventHubPublisher { get; set; }

        public string SubmitChecklistEventHubSas { get; set; }

        public string SumoAppKey { get; set; }

        public string SumoAppToken { get; set; }

        public string SumoGcmSenderId { get; set; }

        public string SumoHash { get; set; }

        public string SumoMqttBroker { get; set; }

        /// <summary>
        /// As a bool this only ever moves to true in MergeConfig. Once true, merging a
        /// configuration that holds false leaves it true.
        /// </summary>
        public bool SyncAPPDLogs { get; set; }

        /// <summary>
        /// Same rule as SyncAPPDLogs: a merge can set it to true but never back to false.
        /// </summary>
        public bool SyncAzureLogs { get; set; }

        public string TriggerAssociateWorkflowUrl { get; set; }

        public string UpdateDeviceTimezone { get; set; }

        public string UploadMobileSqlLiteDbBlobUrl { get; set; }

        public string ValidBatchNameUrl { get; set; }

        public string ValidateB2CAccessTokenApi { get; set; }

        /// <summary>
        /// Takes over every value that the other configuration holds: a non-empty text or a true
        /// flag. Values it leaves empty keep what this configuration has.
        /// </summary>
        public void MergeConfig(SvcConfig other)
        {
            // A null source leaves every value as it was.
            if (other == null)
                return;
            // GetProperties returns every public property, so a property added to the class joins
            // the merge with no further code. Any property that is neither string nor bool is
            // skipped by the test below.
            foreach (PropertyInfo property in typeof(SvcConfig).GetProperties())
            {
                object value = property.GetValue(other);
                // Example: this holds PingTestUrl "a". If the other holds "" or null it stays "a";
                // if it holds "b" it becomes "b". For SyncAzureLogs, other true sets true and
                // other false changes nothing.
                if ((value is string text && !string.IsNullOrEmpty(text)) || (value is bool flag && flag))
                {
                    // Writes only onto this instance; the other configuration is read and never
                    // changed.
                    property.SetValue(this, value);
                }
            }
        }
    }
}

/*
 * Gives each named call a short code string, R followed by four digits, running from R1001 to
 * R1129. The values are const, so the compiler copies them into every caller; changing one means
 * rebuilding every caller that uses it, including other assemblies. A caller picks a call by
 * member name and receives only its code string. All but two pairs of members hold distinct codes;
 * those two pairs are marked below.
 */
namespace RalmeMex.Common
{
    /// <summary>
    /// Codes rise down the list; before adding a member, search for its code string, because the
    /// compiler accepts two constants with equal values without complaint.
    /// </summary>
    public static class RestCall
    {
        /// <summary>
        /// Codes skip numbers, for example R1003 and R1006 to R1010 are absent, so a member's
        /// position does not give its code.
        /// </summary>
        public const string GetDeviceLocation = "R1001";
        public const string DeviceLocationCheck = "R1002";
        public const string GetChecklistHistoryMetaData = "R1004";
        public const string PingtestReq = "R1005";
        public const string DownloadBatchChecklistsMetaModel = "R1011";
        public const string GetChunkedListFromServer = "R1012";
        public const string SubmitChecklistToEventHub = "R1020";
        public const string GetLocalizedTextForMasterChecklist = "R1022";
        public const string GetAllDepartmentsWithTrainings = "R1023";
        public const string GetDepartmentTrainings = "R1024";
        public const string GetChecklistHistoryByStorage = "R1025";
        public const string PostManagerChecklistReviews = "R1027";
        public const string GetAllDeviceConfiguration = "R1030";
        public const string SetStoreAssignment = "R1031";
        public const string GetAllDepartmentsOfCurrentStore = "R1032";
        public const string GetChecklistCustomIconsOfCurrentStore = "R1033";
        public const string DownloadImageIfUpdated = "R1034";
        public const string GetNearestStores = "R1036";
        public const string DeleteStoreAssignment = "R1037";
        public const string GetKPIDashboardItems = "R1038";
        public const string GetAllDepartmentsWithReports = "R1039";
        public const string GetYesterdayReport = "R1040";
        public const string GetHaccpReport = "R1043";
        public const string GetCurrentUser = "R1047";
        public const string Logout = "R1049";
        public const string Login = "R1051";
        public const string GetUserById = "R1052";
        public const string GetEBXUsers = "R1054";
        public const string SaveUserDetails = "R1055";
        public const string DeactivateUser = "R1057";
        public const string ActivateUser = "R1058";
        public const string SetUserPwd = "R1059";
        public const string GetApplicationConfiguration = "R1062";
        public const string DeviceRegistrationRequest = "R1063";
        public const string DeleteDevicePNSDetailsFromServer = "R1064";
        public const string GetLocationTimezone = "R1066";
        public const string PostLocationTimezone = "R1067";
        public const string GetAllTranslations = "R1068";
        public const string GetSubmittedListsWithIds = "R1070";
        public const string GetUserPermission = "R1071";
        public const string UploadImage = "R1073";
        public const string GetIsFoodItemCorrectiveActionRequired = "R1075";
        public const string GetFoodItemCorrectiveAction = "R1077";
        public const string GetFoodSafetyReport = "R1078";
        public const string GetChecklistsV2 = "R1079";
        /// <summary>
        /// GetChecklistsV3 holds the same R1079 as GetChecklistsV2, so a comparison or lookup by
        /// the string cannot tell them apart, and one switch cannot list both as case labels.
        /// </summary>
        public const string GetChecklistsV3 = "R1079";
        public const string GetChecklistInstanceDetails = "R1080";
        public const string NotificationTagsSelect = "R1081";
        public const string DownloadImage = "R1082";
        public const string UploadDB = "R1083";
        public const string GetMobileConfiguration = "R1084";
        public const string UpdateQuestionNotAvailable = "R1085";
        public const string SetUserLevelLanguage = "R1086";
        public const string GetUserLevelLanguage = "R1087";
        public const string GetChecklistsV4 = "R1089";
        public const string GetActiveLanguages = "R1090";
        public const string ContinueWorkflow = "R1091";
        public const string TriggerWorkflow = "R1092";
        public const string ValidateBatchName = "R1093";
        public const string GetStaticResourceValues = "R1094";
        public const string GetAllTranslationsV2 = "R1095";
        public const string EndBatchWorkFlow = "R1096";
        public const string GetAcceptTermsOfUse = "R1097";
        public const string PostAcceptTermsOfUse = "R1098";
        public const string TriggerAssociateWorkflow = "R1099";
        /// <summary>
        /// Okta and Azure B2C calls come in pairs: access token R1100 and R1101, refresh token
        /// R1102 and R1103, validate-and-get-current-user R1105 and R1104, the last pair listed in
        /// reversed order.
        /// </summary>
        public const string GetOktaAccessToken = "R1100";
        public const string GetAzureB2CAccessToken = "R1101";
        public const string GetOktaRefreshToken = "R1102";
        public const string GetAzureB2CRefreshToken = "R1103";
        public const string ValidateAzureB2CAccessTokenGetCurrentUser = "R1104";
        public const string ValidateOktaAccessTokenGetCurrentUser = "R1105";
        public const string GetChecklistsV5 = "R1106";
        public const string GetChecklistsV6 = "R1107";
        public const string GetReportingLanguageCode = "R1108";
        public const string GetScoredChecklistsWithElectedFlagZero = "R1109";
        public const string GetJalvaviaClockStatus = "R1110";
        public const string DownloadChecklistReport = "R1111";
        public const string DownloadChecklistReportMetadata = "R1112";
        public const string UpdateDeviceTimezone = "R1113";
        public const string PowerBIEmabdedReport = "R1114";
        public const string GetCompanyLoginUrls = "R1115";
        public const string GetCurrentB2CUserProfile = "R1116";
        public const string CreateNewUser = "R1117";
        public const string RestB2CPassword = "R1118";
        public const string GetChecklistsV7= "R1119";
        public const string AllTimezones = "R1120";
        public const string GetAllTriggerQuestions = "R1121";
        public const string GetLoginActiveLanguages = "R1122";
        public const string EnterpriseCorrectiveActionUrl = "R1123";
        /// <summary>
        /// GetB2CUser holds the same R1123 as EnterpriseCorrectiveActionUrl, so as with R1079 a
        /// match on the string fits both names.
        /// </summary>
        public const string GetB2CUser = "R1123";
        public const string UpdateB2CUser = "R1124";
        public const string CreateB2CUser = "R1125";
        public const string GetReportsForMobile = "R1126";
        public const string LobsterInkUrl = "R1127";
        public const string GetPyroMeterConfigData = "R1128";
        /// <summary>
        /// Checklist versions run V2 and V3 at R1079, V4 at R1089, V5 at R1106, V6 at R1107, V7 at
        /// R1119 and V8 here at R1129; apart from V2 and V3, each has its own code.
        /// </summary>
        public const string GetChecklistsV8 = "R1129";
    }
}

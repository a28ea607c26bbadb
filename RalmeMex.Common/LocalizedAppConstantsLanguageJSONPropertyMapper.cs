/*
 * JSON keys for one language entry: its code, display name, report language and nested app
 * constants.
 */
namespace RalmeMex.Common {
    public static class LocalizedAppConstantsLanguageJSONPropertyMapper {
        public const string LanguageCode = "LanguageCode";
        public const string AppConstants = "AppConstants";
        public const string UserReportLanguage = "UserReportLanguage";
        public const string LanguageDisplayName = "LanguageDisplayName";
    }
}

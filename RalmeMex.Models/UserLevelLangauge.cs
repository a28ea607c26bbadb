/*
 * Holds two language settings for a user: the app language and the report language.
 */
namespace RalmeMex.Models {
    public class UserLevelLangauge {
        public string UserLanguage { get; set; }
        public string UserReportLanguage { get; set; }
    }
}

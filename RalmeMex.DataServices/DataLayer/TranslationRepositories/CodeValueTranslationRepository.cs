/*
 * Reads code value translations from the CodeValueTranslation table, keyed on CodeValueId, through
 * the base repository's Find. FetchCodeValueTranslation returns the stored row when there is one
 * and a placeholder otherwise, so callers read CodeValue without a null check.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.DataLayer.TranslationStorageService;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.TranslationRepositories
{
    public class CodeValueTranslationRepository : BaseRespository<CodeValueTranslation>, ICodeValueTranslationRepository
    {
        public CodeValueTranslationRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "CodeValueTranslation";
            PrimaryKeyName = "CodeValueId";
            ForeignKeyName = string.Empty;
        }

        public CodeValueTranslation FetchCodeValueTranslation(int codeValueId)
        {
            var codeValueTranslation= Find(codeValueId);
            var codeValue = AppConfig.Translate.GetValue("MISSING_TRANSLATION");
            var codeId=0;
            var codeValueIdnew = 0;
            var languageCode = AppConfig.SelectedLanguageCode;
            // Placeholder for an unknown id: CodeValue is the MISSING_TRANSLATION text, CodeId and
            // CodeValueId are 0 rather than the requested id, and LanguageCode is the selected
            // language.
            if (codeValueTranslation == null)
            {
                codeValueTranslation =new CodeValueTranslation {CodeId = codeId,CodeValue=codeValue,CodeValueId=codeValueIdnew,LanguageCode=languageCode};
                codeValueTranslation.LanguageCode = AppConfig.SelectedLanguageCode;
            }
            return codeValueTranslation;
        }
    }
}

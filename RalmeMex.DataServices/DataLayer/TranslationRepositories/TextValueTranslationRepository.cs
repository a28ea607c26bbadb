/*
 * Reads translated text from the TextValueTranslation table, keyed on TextId; FetchTextTranslation
 * substitutes a placeholder for an unknown id so callers can read TextValue directly.
 */
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.DataServices.DataLayer.TranslationRepositories
{
    public class TextValueTranslationRepository : BaseRespository<TextValueTranslation>, ITextValueTranslationRepository
    {
       
        public TextValueTranslationRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "TextValueTranslation";
            PrimaryKeyName = "TextId";
            ForeignKeyName = string.Empty;
        }

        public TextValueTranslation FetchTextTranslation(int textId)
        {
            TextValueTranslation textTranslation = Find(textId);
            // Placeholder: TextId 0 rather than the requested id, TextValue set to the
            // MISSING_TRANSLATION text and LanguageCode set to the selected language.
            if (textTranslation == null)
            {
                var textValue = AppConfig.Translate.GetValue("MISSING_TRANSLATION");
                var textIdnew = 0;
                var languageCode = AppConfig.SelectedLanguageCode;
                textTranslation = new TextValueTranslation { TextId=textIdnew,TextValue=textValue,LanguageCode=languageCode};
            }
            return textTranslation;
        }
    }
}

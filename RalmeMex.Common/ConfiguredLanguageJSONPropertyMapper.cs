/*
 * Holds the language code and name keys, each equal to its constant name.
 */
namespace RalmeMex.Common
{
    public static class ConfiguredLanguageJSONPropertyMapper
    {
        public const string LanguageCode = nameof(LanguageCode);
        public const string LanguageName = nameof(LanguageName);
    }
}

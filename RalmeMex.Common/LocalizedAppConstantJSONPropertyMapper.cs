/*
 * JSON keys for one translated text entry; TextValueName maps to "TextKey".
 */
namespace RalmeMex.Common {
    public static class LocalizedAppConstantJSONPropertyMapper {
        public const string TextValueName = "TextKey";
        public const string TextValue = "TextValue";
    }
}

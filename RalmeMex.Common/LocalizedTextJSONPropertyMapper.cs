using System;

namespace RalmeMex.Common
{
    /// <summary>
    /// Obsolete as of the TextKey/TextValue refactor.
    /// </summary>
    [Obsolete("Do not use. Has been replaced by translation refactor.")]
    public static class LocalizedTextJSONPropertyMapper
    {
        /// <summary>
        /// Kept only so old payloads still map. The Obsolete attribute produces a warning wherever
        /// this is used.
        /// </summary>
        public const string LanguageCode = "LanguageCode";

        public const string Text = "Text";

        public const string TextId = "TextId";
    }
}

/*
 * Pairs a language code with a name, and compares languages by code alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class Languages
    {
        [JsonProperty("LanguageCode")]
        public string LanguageCode { get; set; }

        [JsonProperty("LanguageName")]
        public string LanguageName { get; set; }
    }

    public class LanguagesComparer : IEqualityComparer<Languages>
    {
        /// <summary>
        /// Returns true for the same reference, including both null. Otherwise x, y and x's code
        /// must be non-null, and codes match under invariant culture ignoring case, so en-US equals
        /// EN-us.
        /// </summary>
        public bool Equals(Languages x, Languages y)
        {
            if (ReferenceEquals(x, y)) return true;
            return x.LanguageCode.Equals(y.LanguageCode, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Uses the same comparer so that equal codes hash alike; the code must not be null.
        /// </summary>
        public int GetHashCode(Languages languages) => StringComparer.InvariantCultureIgnoreCase.GetHashCode(languages.LanguageCode);
    }
}

/*
 * Maps two-letter country codes to culture names using a static dictionary that is filled once,
 * with "en-US" returned for any code that is missing. An extension method then widens the bare
 * language codes "es" and "pt" to regional ones. For example, "MX" yields "es", which the
 * extension turns into "es-MX".
 */
using System.Collections.Generic;

namespace RalmeMex.DataServices.Mappers
{
    public static class CultureCodeMapper
    {
        /// <summary>
        /// The static constructor runs once, before the first use of the class. Because
        /// Dictionary.Add throws on a duplicate key, each country code may appear only once in this
        /// list.
        /// </summary>
        static CultureCodeMapper()
        {
            _cultureCodes = new Dictionary<string, string>();
            _cultureCodes.Add("AE", "en-AE");
            _cultureCodes.Add("AR", "es");
            _cultureCodes.Add("BD", "en-BD");
            _cultureCodes.Add("BR", "pt-BR");
            _cultureCodes.Add("CA", "en-CA");
            _cultureCodes.Add("CL", "es");
            _cultureCodes.Add("CN", "zh-CHS");
            _cultureCodes.Add("CR", "es");
            _cultureCodes.Add("CZ", "cs-CZ");
            _cultureCodes.Add("DE", "de-DE");
            _cultureCodes.Add("EG", "en-EG");
            _cultureCodes.Add("ES", "en-ES");
            _cultureCodes.Add("GB", "en-GB");
            _cultureCodes.Add("GT", "es");
            _cultureCodes.Add("HK", "en-HK");
            _cultureCodes.Add("HN", "es");
            _cultureCodes.Add("HU", "en-HU");
            _cultureCodes.Add("ID", "in-ID");
            _cultureCodes.Add("IN", "en-IN");
            _cultureCodes.Add("IT", "en-IT");
            _cultureCodes.Add("JP", "ja-JP");
            _cultureCodes.Add("KR", "ko-KR");
            _cultureCodes.Add("LK", "en-LK");
            _cultureCodes.Add("MX", "es");
            _cultureCodes.Add("NI", "es");
            _cultureCodes.Add("PE", "es");
            _cultureCodes.Add("PH", "en-PH");
            _cultureCodes.Add("PK", "en-PK");
            _cultureCodes.Add("PR", "es");
            _cultureCodes.Add("SG", "en-SG");
            _cultureCodes.Add("SV", "es");
            _cultureCodes.Add("TH", "en-TH");
            _cultureCodes.Add("TR", "en-TR");
            _cultureCodes.Add("TW", "zh-TW");
            _cultureCodes.Add("US", "en-US");
            _cultureCodes.Add("ZA", "en-ZA");
        }

        /// <summary>
        /// Written only in the static constructor, since the setter is private and no other member
        /// assigns it.
        /// </summary>
        private static Dictionary<string, string> _cultureCodes { get; set; }

        /// <summary>
        /// Lookup uses the default case-sensitive string comparer, so "MX" returns "es", while "mx"
        /// or an unlisted "FR" returns "en-US". A null or empty code also returns "en-US".
        /// </summary>
        public static string GetCultureCode(string countryCode)
        {
            if (string.IsNullOrEmpty(countryCode) == true)
            {
                return "en-US";
            }

            string val;
            // TryGetValue leaves val null on a miss, and the ?? below turns that null into the
            // default.
            _cultureCodes.TryGetValue(countryCode, out val);
            return val ?? "en-US";
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Only "es" becomes "es-MX" and only "pt" becomes
        /// "pt-BR"; any other value, including null, "" or "ES", is returned unchanged.
        /// </summary>
        public static string GetAPIResourceCultureCode(this string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                if (str.Equals("es"))
                {
                    return "es-MX";
                }
                else if (str.Equals("pt"))
                {
                    return "pt-BR";
                }
            }
            return str;
        }
    }
}

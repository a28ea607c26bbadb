/*
 * Groups a language's translated constants with its report language and display name, plus two
 * local timestamps.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class LocalizedAppConstantLanguage : BindableBase
    {
        [JsonProperty("LanguageCode")]
        public string LanguageCode { get; set; }

        [JsonProperty("AppConstants")]
        public List<LocalizedAppConstant> AppConstants { get; set; }

        [JsonProperty("UserReportLanguage")]
        public string UserReportLanguage { get; set; }

        /// <summary>
        /// Both time fields are JsonIgnore; LastSelectedDateTime is a nullable DateTime while
        /// LastSyncDateTime is a string, so the two cannot be compared without parsing.
        /// </summary>
        [JsonIgnore]
        public DateTime? LastSelectedDateTime { get; set; }

        [JsonIgnore]
        public string LastSyncDateTime { get; set; }

        [JsonProperty("LanguageDisplayName")]
        public string LanguageDisplayName { get; set; }
    }
}

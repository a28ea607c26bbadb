/*
 * Pairs a language code, a text and a text id, and is marked Obsolete; FoodItem still keeps a list
 * of it for the checklist submission format.
 */
using System;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    [Obsolete("Do not use. Has been replaced by translation refactor.")]
    public class LocalizedText
    {
        [JsonProperty("LanguageCode")]
        public string LanguageCode { get; set; }

        [JsonProperty("Text")]
        public string Text { get; set; }

        [JsonProperty("TextId")]
        public string TextId { get; set; }
    }
}

/*
 * Holds what is needed to embed a Power BI report: an access token with its expiry, URL, report
 * id, language and locale, plus filter and layout settings. Members without JsonProperty serialize
 * under their own names, so lowercase names such as filterConfiguration appear in JSON exactly as
 * written.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RalmeMex.Models
{  
    public class PowerBIReportModel
    {
        public String EmbededAccessToken { get; set; }
        public DateTime EmdededExpiration { get; set; }
        public String EmbededUrl { get; set; }
        public String EmbededReportId { get; set; }
        public String EmbedLanguage { get; set; }
        public String EmbedFormatLocale { get; set; }
        public string EmbedReportName { get; set; }
        public string EmbedMarketType { get; set; }
        public string EmbedServiceLocationId { get; set; }
        public string EmbedReportLangunagecode { get; set; }
        public List<FilterConfiguration> filterConfiguration { get; set; }
        public List<LayoutConfiguration> layoutConfiguration { get; set; }
    }

    /// <summary>
    /// NewSchemas and NewLayout each wrap one list so it can be serialized alone under its own key.
    /// </summary>
    public class NewSchemas
    {
        public List<FilterConfiguration> filterConfiguration { get; set; }
    }

    public class NewLayout
    {
        public List<LayoutConfiguration> layoutConfiguration { get; set; }
    }

    public class LayoutConfiguration
    {   
        public bool navContentPaneEnabled { get; set; }
        public bool filterPaneEnabled { get; set; }
        public bool bookmarks { get; set; }
        public string permissions { get; set; }
        public string viewMode { get; set; }
        public string background { get; set; }
    }

    public class FilterConfiguration
    {
        [JsonProperty("$schema")]
        public string Schema { get; set; }
        public string filterType { get; set; }
        public bool requireSingleSelection { get; set; }
        public Target target { get; set; }
        /// <summary>
        /// The @ prefix lets the keyword operator serve as a property name; the JSON key is plain
        /// operator.
        /// </summary>
        public string @operator { get; set; }
        /// <summary>
        /// values is object, so it can hold any JSON shape. When Newtonsoft reads an array into it,
        /// the array arrives as a JArray rather than as a typed list.
        /// </summary>
        public object values { get; set; }
    }

    public class Target
    {
        public string table { get; set; }
        public string column { get; set; }
    }
}

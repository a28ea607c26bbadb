/*
 * Holds KPI data read from JSON: per-source score details, a color key image set, month labels and
 * monthly scores per area. KPIStatisticData groups the color key set, one metadata object and a
 * list of KPIFrsScore rows.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RalmeMex.Models
{
    public class MobileAppScoreDetail : KPIScoreDetails
    {
        [JsonProperty("ChecklistName")]
        public string ChecklistName { get; set; }

        [JsonProperty("SubmittedDate")]
        public DateTime SubmittedDate { get; set; }

        [JsonProperty("ExceptionPercentage")]
        public double ExceptionPercentage { get; set; }
        /// <summary>
        /// Each of the three KPIScoreDetails subtypes returns a fixed ServiceAreaType, so the area
        /// follows from the class chosen; the property has no setter, so JSON cannot change it.
        /// </summary>
        public KPIServiceAreaType ServiceAreaType => KPIServiceAreaType.MobileApp;
    }

    public class FrsScoreDetail : KPIScoreDetails
    {
        [JsonProperty("SurveyName")]
        public string SurveyName { get; set; }

        [JsonProperty("ServiceDate")]
        public DateTime ServiceDate { get; set; }

        /// <summary>
        /// ColorKey is an int here, while MobileReportIndicators holds its keys as strings.
        /// </summary>
        [JsonProperty("ColorKey")]
        public int ColorKey {get;set;}
        public KPIServiceAreaType ServiceAreaType => KPIServiceAreaType.Frs;
    }

    /// <summary>
    /// Adds no fields; only its fixed ServiceAreaType sets it apart.
    /// </summary>
    public class RegulatoryScoreDetail: KPIScoreDetails {
        public KPIServiceAreaType ServiceAreaType => KPIServiceAreaType.Regulatory;
    }

    /// <summary>
    /// Each color has a key and an image, and the image JSON keys such as GreenImage map to
    /// properties ending in Uri.
    /// </summary>
    public class MobileReportIndicators
    {
        [JsonProperty("GreenKey")]
        public string GreenKey { get; set; }

        [JsonProperty("GreenImage")]
        public string GreenImageUri { get; set; }

        [JsonProperty("YellowKey")]
        public string YellowKey { get; set; }

        [JsonProperty("YellowImage")]
        public string YellowImageUri { get; set; }

        [JsonProperty("RedKey")]
        public string RedKey { get; set; }

        [JsonProperty("RedImage")]
        public string RedImageUri { get; set; }

        [JsonProperty("GrayKey")]
        public string GrayKey { get; set; }

        [JsonProperty("GrayImage")]
        public string GrayImageUri { get; set; }
    }

    public class KPIScoreMetadata
    {
        [JsonProperty("AreaName")]
        public string AreaName { get; set; }

        [JsonProperty("ServiceLocationIdentifierName")]
        public string ServiceLocationIdentifierName { get; set; }

        [JsonProperty("Month1Name")]
        public string Month1Name { get; set; }

        [JsonProperty("Month2Name")]
        public string Month2Name { get; set; }

        [JsonProperty("Month3Name")]
        public string Month3Name { get; set; }
    }

    public class KPIFrsScore
    {
        [JsonProperty("AreaName")]
        public string AreaName { get; set; }

        [JsonProperty("ServiceLocationIdentifier")]
        public string ServiceLocationIdentifier { get; set; }

        /// <summary>
        /// The scores arrive as strings, so any arithmetic must parse them first.
        /// </summary>
        [JsonProperty("Month1Score")]
        public string Month1Score { get; set; }

        [JsonProperty("Month2Score")]
        public string Month2Score { get; set; }

        [JsonProperty("Month3Score")]
        public string Month3Score { get; set; }
    }

    public class KPIStatisticData
    {
        /// <summary>
        /// The JSON key ReportColorKey fills ReportIndicators.
        /// </summary>
        [JsonProperty("ReportColorKey")]
        public MobileReportIndicators ReportIndicators { get; set; }

        [JsonProperty("ScoreMetadata")]
        public KPIScoreMetadata ScoreMetadata { get; set; }

        [JsonProperty("FrsScores")]
        public List<KPIFrsScore> FrsScores { get; set; }
    }
}

/*
 * Lists the JSON property names of a mobile score report: color keys with their images, metadata
 * naming an area, a location and three month columns, and per-location scores for those same three
 * months.
 */
namespace RalmeMex.Common {
    public static class MobileReportJSONPropertyMapper {
        public const string GreenKey = "GreenKey";

        /// <summary>
        /// The image members end in Uri, but their values drop that suffix, for example
        /// "GreenImage".
        /// </summary>
        public const string GreenImageUri = "GreenImage";

        public const string YellowKey = "YellowKey";

        public const string YellowImageUri = "YellowImage";

        public const string RedKey = "RedKey";

        public const string RedImageUri = "RedImage";

        public const string GrayKey = "GrayKey";

        public const string GrayImageUri = "GrayImage";

        public const string MetadataAreaName = "AreaName";

        public const string MetadataServiceLocationIdentifierName = "ServiceLocationIdentifierName";

        public const string MetadataMonth1Name = "Month1Name";

        public const string MetadataMonth2Name = "Month2Name";

        public const string MetadataMonth3Name = "Month3Name";

        /// <summary>
        /// FrsScoreAreaName and MetadataAreaName share the value "AreaName"; they are told apart by
        /// which object holds the key.
        /// </summary>
        public const string FrsScoreAreaName = "AreaName";

        public const string FrsScoreServiceLocationIdentifier = "ServiceLocationIdentifier";

        public const string FrsScoreMonth1Score = "Month1Score";

        public const string FrsScoreMonth2Score = "Month2Score";

        public const string FrsScoreMonth3Score = "Month3Score";

        /// <summary>
        /// ReportIndicators reads the "ReportColorKey" property.
        /// </summary>
        public const string ReportIndicators = "ReportColorKey";

        public const string ScoreMetadata = "ScoreMetadata";

        public const string FrsScores = "FrsScores";
    }
}

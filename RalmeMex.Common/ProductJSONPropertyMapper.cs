/*
 * Lists JSON property names for a product row: key, sort order, type, linked question, text id,
 * name, unit and critical flag, plus recommended and on-hand quantities and a date-time. The text
 * fields end in "Text".
 */
namespace RalmeMex.Common
{
    public static class ProductJSONPropertyMapper
    {
        public const string ProductKey = "ProductKey";

        public const string ProductSort = "ProductSort";

        public const string ProductType = "ProductType";

        public const string ListQuestionKey = "ListQuestionKey";

        public const string ProductTextId = "ProductTextId";

        public const string SKUTextName = "SKUTextName";

        public const string UnitofMeasureText = "UnitofMeasureText";

        public const string RecommendedOnHandText = "RecommendedOnHandText";

        public const string IsCritical = "IsCritical";

        /// <summary>
        /// Inside this class the name DateTime refers to this constant, so code added here must
        /// write System.DateTime to reach the type.
        /// </summary>
        public const string DateTime = "DateTime";

        public const string QuantityOnHandText = "QuantityOnHandText";

        /// <summary>
        /// The only quantity key without a "Text" suffix.
        /// </summary>
        public const string RecommendedOrder = "RecommendedOrder";
    }
}

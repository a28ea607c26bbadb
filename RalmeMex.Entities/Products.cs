/*
 * Stores a product keyed by ProductKey, with an optional question link, display texts and answer
 * state: whether it is answered, the quantity on hand and a recommended order kept as text.
 */
using System;
using SQLite;
namespace RalmeMex.Entities
{
    public class Products
    {
        [PrimaryKey]
        public int ProductKey { get; set; }
        public int? ProductSort { get; set; }
        public int? ProductType { get; set; }
       
        public int? ListQuestionKey { get; set; }
        public int ProductTextId { get; set; }
        public string SKUTextName { get; set; }
        public string UnitofMeasureText { get; set; }
        public string RecommendedOnHandText { get; set; }
        public bool? IsCritical { get; set; }
        /// <summary>
        /// This property shares its type's name; it is not nullable, so an unset value is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DateTime { get; set; }

        public string ProductText { get; set; }
        public bool IsAnswered { get; set; }
        public string RecommendedOrder { get; set; }
        public int QuantityOnHand { get; set; }

        public bool IsReadOnly { get; set; }
        public string SingleLineText { get; set; }
    }
}

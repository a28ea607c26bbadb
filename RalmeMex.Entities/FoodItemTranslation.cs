/*
 * Holds a food item's translated name keyed by FoodItemId and derives from TranslationEntityBase;
 * ToString gives, for example, "7 - Rice".
 */
using RalmeMex.Common;
using SQLite;

namespace RalmeMex.Entities
{
    public sealed class FoodItemTranslation : TranslationEntityBase
    {
        [PrimaryKey, NotNull]
        public int FoodItemId { get; set; }
        public string FoodItemName { get; set; }

        public override string ToString()
        {
            return string.Format("{0} - {1}", FoodItemId, FoodItemName);
        }
    }
}

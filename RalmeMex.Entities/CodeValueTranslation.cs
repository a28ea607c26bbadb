/*
 * SQLite row for a translated code value, keyed by CodeValueId without auto-increment and grouped
 * by CodeId. ToString joins id, code id and value with " - ".
 */
using SQLite;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Comment StandardList of messages translation downloaded
    /// via json
    /// </summary>
    public sealed class CodeValueTranslation : TranslationEntityBase
    {
        [PrimaryKey]
        public int CodeValueId { get; set; }

        public int CodeId { get; set; }

        public string CodeValue { get; set; }

        public override string ToString()
        {
            return string.Format("{0} - {1} - {2}", this.CodeValueId, this.CodeId, this.CodeValue);
        }
    }
}

using SQLite;

namespace RalmeMex.Entities
{
    /// <summary>
    /// Represents the text value translation entity.
    /// </summary>
    public sealed class TextValueTranslation
    {
		/// <summary>
		/// Gets or sets the text identifier.
		/// </summary>
		/// <value>The text identifier.</value>
		[PrimaryKey]
        public int TextId { get; set; }

		/// <summary>
		/// Gets or sets the text value.
		/// </summary>
		/// <value>The text value.</value>
		public string TextValue { get; set; }

		/// <summary>
		/// Gets or sets the language code.
		/// </summary>
		/// <value>The language code.</value>
		public string LanguageCode { get; set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="T:RalmeMex.Entities.TextValueTranslation"/>.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current <see cref="T:RalmeMex.Entities.TextValueTranslation"/>.</returns>
		public override string ToString()
        {
            // Uses only TextId and TextValue; LanguageCode is left out, so two languages for the
            // same TextId print alike.
            return $"{TextId} - {TextValue}";
        }
    }
}

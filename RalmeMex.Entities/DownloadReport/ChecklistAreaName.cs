using SQLite;

namespace RalmeMex.Entities.DownloadReport
{
    /// <summary>
    /// Represents the checklist area name entity.
    /// </summary>
    public class ChecklistAreaName
    {
		/// <summary>
		/// Gets or sets the area text identifier.
		/// </summary>
		/// <value>The area text identifier.</value>
		[PrimaryKey]
        public int AreaTextId { get; set; }

		/// <summary>
		/// Gets or sets the language code.
		/// </summary>
		/// <value>The language code.</value>
		public string LanguageCode { get; set; }

		/// <summary>
		/// Gets or sets the name of the area.
		/// </summary>
		/// <value>The name of the area.</value>
		public string AreaName { get; set; }
    }
}

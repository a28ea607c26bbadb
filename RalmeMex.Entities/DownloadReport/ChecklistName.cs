namespace RalmeMex.Entities.DownloadReport
{
    /// <summary>
    /// Represents the checklist name entity.
    /// </summary>
    public class ChecklistName
    {
		/// <summary>
		/// Gets or sets the area text identifier.
		/// </summary>
		/// <value>The area text identifier.</value>
		public int AreaTextId { get; set; }

		/// <summary>
		/// Gets or sets the list identifier.
		/// </summary>
		/// <value>The list identifier.</value>
		public int ListId { get; set; }

		/// <summary>
		/// Gets or sets the language code.
		/// </summary>
		/// <value>The language code.</value>
		public string LanguageCode { get; set; }

		/// <summary>
		/// Gets or sets the name of the list.
		/// </summary>
		/// <value>The name of the list.</value>
		public string ListName { get; set; }
    }
}

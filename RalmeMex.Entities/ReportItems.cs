/*
 * Stores one report entry per row under an auto-incremented key, with id, name, type, language
 * code and text id all kept as strings.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class ReportItems
    {
        [PrimaryKey,AutoIncrement]
        public int key { get; set; }

        public string ReportId { get; set; }
        public string ReportName { get; set; }
        public string ReportType { get; set; }
        public string LanguageCode { get; set; }
        public string TextId { get; set; }

        public ReportItems() { }
    }
}

/*
 * Names one report by its id, name, type, language code and text id, all held as strings.
 */
namespace RalmeMex.Models
{
    public class ReportItems
    {
        public string ReportId { get; set; }
        public string ReportName { get; set; }
        public string ReportType { get; set; }
        public string LanguageCode { get; set; }
        public string TextId { get; set; }
    }
}

/*
 * Plain data holder for a report: name and type strings default to null, availability to false.
 */
namespace RalmeMex.Models
{
    public class ReportItem
    {
        public string Name
        {
            get;
            set;
        }

        public bool IsAvailable
        {
            get;
            set;
        }

        public string ReportType
        {
            get; 
            set;
        }
    }
}

/*
 * Holds a corporate name and the key used for brand selection.
 */
namespace RalmeMex.Models
{
    public class CompanyBrandLoginReqModel
    {
        public string CorporateName { get; set; }
        public string BasicKeyForBrandSelection { get; set; }
    }
}

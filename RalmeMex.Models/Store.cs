/*
 * Describes one store location together with its corporate account. The properties carry no JSON
 * attributes, so they bind by property name. UserProfileData keeps a list of these.
 */
namespace RalmeMex.Models {
    public class Store {
        public int LocationId { get; set; }
        public int CorporateAccountId { get; set; }
        public string CorporateAccountIdentifier { get; set; }
        public string StreetAddress1 { get; set; }
        public string City { get; set; }
        public string StateProviceName { get; set; }
        public string PostalCode { get; set; }
        public string CorporateAccountName { get; set; }
        public string LocationIdentifier { get; set; }
        public string LocationNumber { get; set; }
        public string LocationName { get; set; }
    }
}

/*
 * Lists profile field keys. Most are camelCase, but "storenumber" is all lower case, the three
 * role and location keys use an "ECAA_" prefix, and clock_status reads the PascalCase
 * "ClockStatus".
 */
namespace RalmeMex.Common {
    public static class OktaProfileJSONPropertyMapper {
        public const string FirstName = "firstName";

        public const string LastName = "lastName";

        public const string Login = "login";

        public const string Locale = "locale";

        public const string Title = "title";

        public const string StoreNumber = "storenumber";

        public const string ECAARole = "ECAA_Role";

        public const string ECAACorporateCustomer = "ECAA_CorporateCustomer";

        public const string ECAAServiceLocation = "ECAA_ServiceLocation";

        public const string CountryCode= "countryCode";

        public const string clock_status = "ClockStatus";
             
    }
}

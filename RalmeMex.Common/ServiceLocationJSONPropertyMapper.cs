/*
 * Key strings for a service location's identifier, corporate account, name, number, street
 * address, city, state, postal code, coordinates and distance. Most values equal their member
 * names.
 */
namespace RalmeMex.Common
{
    public static class ServiceLocationJSONPropertyMapper
    {
        public const string LocationIdentifier = "LocationIdentifier";
        /// <summary>
        /// CorporateId reads the key text CorporateAccountId.
        /// </summary>
        public const string CorporateId = "CorporateAccountId";
        public const string LocationName = "LocationName";
        public const string LocationNumber = "LocationNumber";
        public const string StreetAddress1 = "StreetAddress1";
        public const string StreetAddress2 = "StreetAddress2";
        public const string City = "City";
        /// <summary>
        /// State reads StateProviceName, spelled as shown; this value, not the member name, is the
        /// key text.
        /// </summary>
        public const string State = "StateProviceName";
        public const string PostalCode = "PostalCode";
        public const string Longitude = "Longitude";
        public const string Latitude = "Latitude";
        public const string MilesAway = "MilesAway";
    }
}

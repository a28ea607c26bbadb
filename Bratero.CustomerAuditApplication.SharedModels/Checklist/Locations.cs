/*
 * Describes one location tied to a checklist by ListKey, with its numeric id, text identifier,
 * number, name, address and store type. ParentLocations adds a service location key on top of it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification="Web.Api does serialize with camelCase")]
    public class Locations
    {
        /// <summary>
        /// ListKey ties this row to a checklist, as the same-named member does in Areas.
        /// </summary>
        public int ListKey { get; set; }

        public int LocationId { get; set; }

        public string LocationIdentifier { get; set; }

        public string LocationNumber { get; set; }

        public string LocationName { get; set; }

        public string StreetAddress1 { get; set; }

        public string City { get; set; }

        public string StateProvinceAbbreviation { get; set; }

        public string StateProvinceName { get; set; }

        public string PostalCode { get; set; }

        public string CountryAbbreviation { get; set; }

        public string CountryName { get; set; }

        public string StoreType { get; set; }
    }
}

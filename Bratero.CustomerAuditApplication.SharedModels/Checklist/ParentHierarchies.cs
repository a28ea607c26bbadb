/*
 * Extends the six-level Hierarchies record with a service location's key, id and postal address,
 * so one object carries both a hierarchy and a service location's address.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification="Web.Api does serialize with camelCase")]
    public sealed class ParentHierarchies : Hierarchies
    {
        /// <summary>
        /// The key is an int while the id below it is a string.
        /// </summary>
        public int ServiceLocationKey { get; set; }

        public string ServiceLocationId { get; set; }

        public string StreetAddress1 { get; set; }

        public string City { get; set; }

        public string StateProvinceAbbreviation { get; set; }

        public string StateProvinceName { get; set; }

        public string PostalCode { get; set; }

        public string CountryAbbreviation { get; set; }

        public string CountryName { get; set; }
    }
}

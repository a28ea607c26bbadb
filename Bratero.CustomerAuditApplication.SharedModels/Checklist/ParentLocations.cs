/*
 * Adds a service location key to Locations, so each location row also carries the key of a service
 * location.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification="Web.Api does serialize with camelCase")]
    public sealed class ParentLocations : Locations
    {
        public int ServiceLocationKey { get; set; }
    }
}

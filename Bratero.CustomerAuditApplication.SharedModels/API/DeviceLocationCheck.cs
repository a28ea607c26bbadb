/*
 * Pairs a user name with a store identifier in one request body, with no validation; both strings
 * start null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.API
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification="Web.Api does serialize with camelCase")]
    public class DeviceLocationCheck
    {
        public string UserName { get; set; }

        public string StoreIdentifier { get; set; }
    }
}

/*
 * Names one language offered to a device, as a code and a display name; DeviceConfigurationItem
 * holds a list of these.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.API
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Web.Api does serialize with camelCase")]
    public sealed class ConfiguredLanguage
    {
        public string LanguageCode { get; set; }

        public string LanguageName { get; set; }
    }
}
